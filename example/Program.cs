// The start: plays the Unity engine's part. Registers the two scenes that the game loads by name,
// loads "Menu", and passes on the typed commands, one a line; frames run at 60 a second of game
// time, and every Debug.Log line is printed as it comes.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Runs the game from the console: the culture is fixed, a frame is stepped after the menu loads,
/// then each input line goes to Run until input ends. Run parses a command, finds the named active
/// object, and then advances time through Wait, prints state through Show, sets a body's velocity,
/// or sends it a message. All commands act on one shared engine state, in the order they are read.
/// </summary>
public static class Program
{
    public static void Main()
    {
        // Show's interpolated vectors and floats, and float.Parse, then use dots whatever the
        // machine's locale.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Application.logMessageReceived += Console.WriteLine;
        Scenes.Register();
        SceneManager.LoadScene("Menu");
        // The loaded scene gets one frame before the first command is read.
        Engine.Frame(1 / 60f);
        for (string line; (line = Console.ReadLine()) != null;)
        {
            Run(line);
        }
    }

    public static void Wait(float seconds)
    {
        // Time is rounded to whole 60 Hz frames: "wait 0.01" gives round(0.6) = 1 frame, while
        // "wait 0.005" gives round(0.3) = 0, so no time passes.
        for (int i = (int)Math.Round(seconds * 60); i > 0; i--)
        {
            Engine.Frame(1 / 60f);
        }
    }

    /// <summary>
    /// wait SECONDS | show OBJECT | push OBJECT VX VY | OBJECT MESSAGE [ARG]
    /// </summary>
    public static void Run(string line)
    {
        var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // Checked before the length guard, so "wait 2" is not taken as message "2" sent to an
        // object named wait.
        if (w.Length == 2 && w[0] == "wait")
        {
            Wait(float.Parse(w[1], CultureInfo.InvariantCulture));
            return;
        }
        if (w.Length < 2)
        {
            Console.WriteLine("Commands: wait SECONDS, show OBJECT, push OBJECT VX VY, OBJECT MESSAGE [ARG]");
            return;
        }
        // For show and push the object is the second word; otherwise the object comes first and
        // the message second.
        string name = w[0] == "show" || w[0] == "push" ? w[1] : w[0];
        var go = GameObject.Find(name);
        if (go == null)
        {
            Console.WriteLine("No active object named " + name);
        }
        else if (w[0] == "show")
        {
            Console.WriteLine(Show(go));
        }
        else if (w[0] == "push" && w.Length == 4)
        {
            go.GetComponent<Rigidbody2D>().velocity = new Vector2(float.Parse(w[2], CultureInfo.InvariantCulture), float.Parse(w[3], CultureInfo.InvariantCulture));
        }
        else
        {
            // The third word is tried as a number, which always becomes a double (so "1" is 1.0),
            // then as a bool, then as the name of an active object whose first Collider2D in
            // itself or its children is passed.
            object arg = w.Length < 3 ? null : double.TryParse(w[2], NumberStyles.Float, CultureInfo.InvariantCulture, out var d) ? d
                : bool.TryParse(w[2], out var b) ? (object)b : GameObject.Find(w[2])?.GetComponentInChildren<Collider2D>();
            // As in the physics engine, a contact reaches the object only through an enabled collider.
            bool contact = w[1].StartsWith("OnTrigger") || w[1].StartsWith("OnCollision");
            // A third word that none of the three readings matched leaves arg null.
            if (w.Length > 2 && arg == null)
            {
                Console.WriteLine("No active object with a collider named " + w[2]);
            }
            else if (!contact || go.GetComponentInChildren<Collider2D>()?.enabled == true)
            {
                go.SendMessage(w[1], arg);
            }
        }
    }

    /// <summary>
    /// Each component adds the clause of the first case it matches, so the Behaviour case covers
    /// only behaviours not listed above it, and components matching no case add nothing.
    /// </summary>
    public static string Show(GameObject go) =>
        $"{go.name}: {(go.activeInHierarchy ? "active" : "inactive")} position {go.transform.position} rotation {go.transform.eulerAngles}" +
        string.Concat(go.GetComponents<Component>().Select(c => c switch
        {
            Text t => $"; text \"{t.text}\" enabled {t.enabled}",
            Image i => $"; image fill {i.fillAmount} alpha {i.color.a:0.##} enabled {i.enabled}",
            Button b => $"; button interactable {b.interactable} enabled {b.enabled}",
            AudioSource a => $"; audio clip {a.clip?.name} playing {a.isPlaying} loop {a.loop} mute {a.mute} pitch {a.pitch} enabled {a.enabled}",
            ParticleSystem p => $"; emission rate {p.emissionRate}",
            Rigidbody2D r => $"; body {r.bodyType} simulated {r.simulated} velocity {r.velocity}",
            Renderer r => "; texture offsets " + string.Join(" ", r.materials.Select(m => m.mainTextureOffset)),
            WheelCollider wc => $"; motor torque {wc.motorTorque}",
            Reporter log => $"; log viewer {log.logs.Count} messages, {log.shown} shown",
            Behaviour h => $"; {h.GetType().Name} enabled {h.enabled}",
            _ => ""
        }));
}

// Stand-in for the Reporter log-viewer asset that src/ReporterGUI.cs belongs to: it keeps the
// messages that Debug.Log writes, and OnGUIDraw marks them shown. Nothing is drawn.
using System.Collections.Generic;
using UnityEngine;

public class Reporter : MonoBehaviour
{
    public readonly List<string> logs = new List<string>();
    public int shown;

    void Awake()
    {
        Application.logMessageReceived += Keep;
    }

    void Keep(string message)
    {
        if (this)
        {
            logs.Add(message);
        }
        else
        {
            Application.logMessageReceived -= Keep;
        }
    }

    public void OnGUIDraw()
    {
        shown = logs.Count;
    }
}

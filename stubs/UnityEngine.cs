// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI, UnityEngine.SceneManagement): objects
// and components with their messages, the frame loop, coroutines, transforms, a 2D body that moves
// by its velocity, and PlayerPrefs kept in a file. Nothing is drawn or heard; the host calls
// Engine.Frame to run a frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;
using N = System.Numerics;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public float magnitude => MathF.Sqrt(x * x + y * y);
        public override string ToString() => $"({x:F2}, {y:F2})";
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 up => new Vector3(0, 1, 0);
        public static Vector3 right => new Vector3(1, 0, 0);
        public static Vector3 forward => new Vector3(0, 0, 1);
        public float magnitude => ((N.Vector3)this).Length();
        public Vector3 normalized => magnitude > 1e-5f ? N.Vector3.Normalize(this) : zero;
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => N.Vector3.Lerp(a, b, Mathf.Clamp01(t));
        public static Vector3 operator +(Vector3 a, Vector3 b) => N.Vector3.Add(a, b);
        public static Vector3 operator -(Vector3 a, Vector3 b) => N.Vector3.Subtract(a, b);
        public static Vector3 operator *(Vector3 a, float d) => N.Vector3.Multiply(a, d);
        public static implicit operator N.Vector3(Vector3 v) => new N.Vector3(v.x, v.y, v.z);
        public static implicit operator Vector3(N.Vector3 v) => new Vector3(v.X, v.Y, v.Z);
        public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
    }

    public struct Quaternion
    {
        N.Quaternion q;
        Quaternion(N.Quaternion q) { this.q = q; }
        public static Quaternion identity => new Quaternion(N.Quaternion.Identity);

        // Unity's order: z first, then x, then y.
        public static Quaternion Euler(Vector3 e) => new Quaternion(Axis(N.Vector3.UnitY, e.y) * Axis(N.Vector3.UnitX, e.x) * Axis(N.Vector3.UnitZ, e.z));
        static N.Quaternion Axis(N.Vector3 axis, float degrees) => N.Quaternion.CreateFromAxisAngle(axis, degrees * Mathf.Deg2Rad);

        public Vector3 eulerAngles
        {
            get
            {
                Vector3 f = this * Vector3.forward, r = this * Vector3.right, u = this * Vector3.up;
                return new Vector3(Degrees(MathF.Asin(Math.Clamp(-f.y, -1, 1))), Degrees(MathF.Atan2(f.x, f.z)), Degrees(MathF.Atan2(r.y, u.y)));
            }
        }
        static float Degrees(float radians) => (radians * Mathf.Rad2Deg % 360 + 360) % 360;

        public static Quaternion LookRotation(Vector3 forward)
        {
            N.Vector3 f = N.Vector3.Normalize(forward), r = N.Vector3.Normalize(N.Vector3.Cross(N.Vector3.UnitY, f)), u = N.Vector3.Cross(f, r);
            return new Quaternion(N.Quaternion.CreateFromRotationMatrix(new N.Matrix4x4(r.X, r.Y, r.Z, 0, u.X, u.Y, u.Z, 0, f.X, f.Y, f.Z, 0, 0, 0, 0, 1)));
        }
        public static Quaternion Inverse(Quaternion r) => new Quaternion(N.Quaternion.Inverse(r.q));
        public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(a.q * b.q);
        public static Vector3 operator *(Quaternion r, Vector3 v) => N.Vector3.Transform(v, r.q);
    }

    public static class Mathf
    {
        public const float Deg2Rad = MathF.PI / 180, Rad2Deg = 180 / MathF.PI;
        public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max);
        public static int Clamp(int value, int min, int max) => Math.Clamp(value, min, max);
        public static float Clamp01(float value) => Math.Clamp(value, 0, 1);
        public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp01(t);
        public static int RoundToInt(float f) => (int)Math.Round(f);
        public static float DeltaAngle(float current, float target) => (float)Math.IEEERemainder(target - current, 360);
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color black => new Color(0, 0, 0, 1);
    }

    public static class Time
    {
        internal static double now;
        public static float time => (float)now;
        public static float deltaTime { get; internal set; }
    }

    public static class Application
    {
        public static event Action<string> logMessageReceived;
        internal static void Log(object message) => logMessageReceived?.Invoke(message?.ToString());
    }

    public static class Debug
    {
        public static void Log(object message) => Application.Log(message);
    }

    public class Object
    {
        internal bool destroyed;
        public virtual string name { get; set; }
        internal Object Copy() => (Object)MemberwiseClone();
        public static implicit operator bool(Object o) => o is not null && !o.destroyed;

        public static GameObject Instantiate(GameObject original, Transform parent) => Engine.Clone(original, parent, null, default);
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation) => Engine.Clone(original, null, position, rotation);
        public static void Destroy(Object obj, float t = 0) => Engine.doomed.Add((obj, Time.now + t));
        public static void DontDestroyOnLoad(Object target) => ((GameObject)target).keep = true;
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool self = true, keep;
        public int layer;

        public GameObject(string name)
        {
            this.name = name;
            Add(new Transform());
            Engine.objects.Add(this);
        }
        internal T Add<T>(T component) where T : Component
        {
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public Transform transform => (Transform)components[0];
        public bool activeSelf => self;
        public bool activeInHierarchy => self && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (self == value)
            {
                return;
            }
            self = value;
            if (value)
            {
                Engine.Awaken(this);
            }
            else
            {
                Engine.Sleep(this);
            }
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var c = Add(new T());
            if (c is MonoBehaviour m && activeInHierarchy && !Engine.building)
            {
                Engine.Wake(m);
            }
            return c;
        }
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();
        public T GetComponentInChildren<T>()
        {
            if (!activeInHierarchy)
            {
                return default;
            }
            return components.OfType<T>().Concat(transform.children.Select(t => t.gameObject.GetComponentInChildren<T>()).Where(c => c != null)).FirstOrDefault();
        }

        /// <summary>
        /// Calls the method of that name on every MonoBehaviour here, with or without value.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            bool received = false;
            foreach (var m in components.OfType<MonoBehaviour>().ToList())
            {
                received |= Engine.Send(m, methodName, value);
            }
            if (!received)
            {
                Debug.Log("SendMessage " + methodName + " has no receiver!");
            }
        }

        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, live, started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var c = new Coroutine { owner = this, routine = routine };
            if (Engine.Resume(c))
            {
                Engine.coroutines.Add(c);
            }
            return c;
        }
        public static void print(object message) => Debug.Log(message);
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal double resumeAt;
        internal int frame;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class Transform : Component
    {
        Transform parentT;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;

        public Vector3 position
        {
            get => parentT == null ? localPosition : parentT.position + parentT.rotation * localPosition;
            set => localPosition = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * (value - parentT.position);
        }
        public Quaternion rotation
        {
            get => parentT == null ? localRotation : parentT.rotation * localRotation;
            set => localRotation = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * value;
        }
        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
        public Vector3 localEulerAngles { get => localRotation.eulerAngles; set => localRotation = Quaternion.Euler(value); }
        public Transform parent { get => parentT; set => SetParent(value); }
        public int childCount => children.Count;

        /// <summary>
        /// Keeps the world position and rotation, as Unity does by default.
        /// </summary>
        public void SetParent(Transform p)
        {
            Vector3 pos = position;
            Quaternion rot = rotation;
            Attach(p);
            position = pos;
            rotation = rot;
        }
        internal void Attach(Transform p)
        {
            parentT?.children.Remove(this);
            parentT = p;
            p?.children.Add(this);
        }
        public void SetSiblingIndex(int index)
        {
            parentT.children.Remove(this);
            parentT.children.Insert(index, this);
        }
        public void LookAt(Transform target) => LookAt(target.position);
        public void LookAt(Vector3 worldPosition) => rotation = Quaternion.LookRotation(worldPosition - position);
        public void Rotate(Vector3 eulers) => localRotation = localRotation * Quaternion.Euler(eulers);
    }

    public enum RigidbodyType2D { Dynamic, Kinematic, Static }

    /// <summary>
    /// No gravity and no collisions: a simulated Dynamic body moves by its velocity and turns by its
    /// angular velocity (degrees a second) each frame.
    /// </summary>
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float angularVelocity;
        public bool simulated = true;
        public RigidbodyType2D bodyType;

        // Torque over one frame on a body of unit inertia.
        public void AddTorque(float torque) => angularVelocity += torque * Time.deltaTime;

        internal void Step(float dt)
        {
            if (simulated && bodyType == RigidbodyType2D.Dynamic)
            {
                transform.position += new Vector3(velocity.x, velocity.y, 0) * dt;
                transform.Rotate(new Vector3(0, 0, angularVelocity * dt));
            }
        }
    }

    public class Collider2D : Behaviour { }

    public class WheelCollider : Component
    {
        public float motorTorque;
    }

    public class ParticleSystem : Component
    {
        public float emissionRate;
    }

    public class Material : Object
    {
        public Vector2 mainTextureOffset;
    }

    public class Renderer : Component
    {
        public Material[] materials;
        public Material material => materials[0];
    }

    public class Canvas : Behaviour { }

    /// <summary>
    /// A blank placeholder: a name and a length.
    /// </summary>
    public class AudioClip : Object
    {
        public float length { get; private set; }
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream) => new AudioClip { name = name, length = (float)lengthSamples / frequency };
    }

    /// <summary>
    /// Keeps its state; a clip plays from PlayDelayed until Stop or until its length has passed,
    /// unless it loops.
    /// </summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop, mute;
        public float pitch = 1;
        bool playing;
        double start;

        public bool isPlaying => playing && (loop || Time.now < start + clip.length);
        public void PlayDelayed(float delay)
        {
            playing = true;
            start = Time.now + delay;
        }
        public void Stop() => playing = false;
    }

    /// <summary>
    /// Kept as key=value lines in PlayerPrefs.txt in the current directory.
    /// </summary>
    public static class PlayerPrefs
    {
        const string file = "PlayerPrefs.txt";
        static Dictionary<string, string> prefs;
        static Dictionary<string, string> All => prefs ??= System.IO.File.Exists(file)
            ? System.IO.File.ReadAllLines(file).Select(l => l.Split('=', 2)).ToDictionary(p => p[0], p => p[1])
            : new Dictionary<string, string>();

        public static int GetInt(string key, int defaultValue = 0) => All.TryGetValue(key, out var v) ? int.Parse(v) : defaultValue;
        public static void SetInt(string key, int value) => SetString(key, value.ToString());
        public static string GetString(string key, string defaultValue = "") => All.TryGetValue(key, out var v) ? v : defaultValue;
        public static void SetString(string key, string value)
        {
            All[key] = value;
            Save();
        }
        public static void DeleteAll()
        {
            All.Clear();
            Save();
        }
        static void Save() => System.IO.File.WriteAllLines(file, All.Select(p => p.Key + "=" + p.Value));
    }

    /// <summary>
    /// The host's side: Frame runs one frame of dt seconds.
    /// </summary>
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<(Object obj, double at)> doomed = new List<(Object, double)>();
        internal static bool building;
        static int frame;
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        public static void Frame(float dt)
        {
            if (SceneManager.pending != null)
            {
                Load();
            }
            frame++;
            Time.deltaTime = dt;
            Time.now += dt;
            foreach (var m in Live().Where(m => m.live && m.enabled && !m.started))
            {
                m.started = true;
                Send(m, "Start");
            }
            Each("FixedUpdate");
            foreach (var body in objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Rigidbody2D>()).ToList())
            {
                body.Step(dt);
            }
            Each("Update");
            // A coroutine ends with its object, or when it runs out.
            foreach (var c in coroutines.ToList())
            {
                if (!c.owner || !c.owner.gameObject.activeInHierarchy || (c.frame < frame && Time.now >= c.resumeAt && !Resume(c)))
                {
                    coroutines.Remove(c);
                }
            }
            DG.Tweening.DOTween.Step(dt);
            Each("OnGUI");
            foreach (var d in doomed.Where(d => d.at <= Time.now).ToList())
            {
                doomed.Remove(d);
                Kill(d.obj);
            }
        }

        // The behaviours on active objects at the start of a phase; each is checked again when its
        // turn comes, since an earlier one may have turned it off.
        static List<MonoBehaviour> Live() => objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
        static void Each(string message)
        {
            foreach (var m in Live().Where(m => m.live && m.enabled))
            {
                Send(m, message);
            }
        }

        /// <summary>
        /// Calls the method of that name, private ones included, with value or without it; missing
        /// parameters take their defaults. A method that returns IEnumerator runs as a coroutine.
        /// </summary>
        internal static bool Send(MonoBehaviour m, string name, object value = null)
        {
            if (!methods.TryGetValue((m.GetType(), name), out var method))
            {
                for (var t = m.GetType(); method == null && t != typeof(MonoBehaviour); t = t.BaseType)
                {
                    method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).FirstOrDefault(x => x.Name == name);
                }
                methods[(m.GetType(), name)] = method;
            }
            if (method == null)
            {
                return false;
            }
            var args = method.GetParameters().Select((p, i) => i == 0 && value != null
                ? (value is IConvertible && !p.ParameterType.IsInstanceOfType(value) ? Convert.ChangeType(value, p.ParameterType) : value)
                : p.HasDefaultValue ? p.DefaultValue : p.ParameterType.IsValueType ? Activator.CreateInstance(p.ParameterType) : null).ToArray();
            if (method.Invoke(m, BindingFlags.DoNotWrapExceptions, null, args, null) is IEnumerator routine)
            {
                m.StartCoroutine(routine);
            }
            return true;
        }

        internal static bool Resume(Coroutine c)
        {
            if (!c.routine.MoveNext())
            {
                return false;
            }
            c.resumeAt = Time.now + ((c.routine.Current as WaitForSeconds)?.seconds ?? 0);
            c.frame = frame;
            return true;
        }

        /// <summary>
        /// Awake (once) and OnEnable for each behaviour that has just become active in the hierarchy.
        /// </summary>
        internal static void Awaken(GameObject g)
        {
            if (building || !g.activeInHierarchy)
            {
                return;
            }
            foreach (var m in g.components.OfType<MonoBehaviour>().ToList())
            {
                if (!m.live && g.activeInHierarchy)
                {
                    Wake(m);
                }
            }
            foreach (var t in g.transform.children.ToList())
            {
                Awaken(t.gameObject);
            }
        }
        internal static void Wake(MonoBehaviour m)
        {
            m.live = true;
            if (!m.awoken)
            {
                m.awoken = true;
                Send(m, "Awake");
            }
            if (m.live && m.enabled)
            {
                Send(m, "OnEnable");
            }
        }
        internal static void Sleep(GameObject g)
        {
            foreach (var m in g.components.OfType<MonoBehaviour>())
            {
                m.live = false;
            }
            foreach (var t in g.transform.children)
            {
                Sleep(t.gameObject);
            }
        }

        static void Load()
        {
            var build = SceneManager.scenes[SceneManager.pending];
            SceneManager.pending = null;
            foreach (var g in objects.Where(g => g.transform.parent == null && !g.keep).ToList())
            {
                Kill(g);
            }
            building = true;
            build();
            building = false;
            foreach (var g in objects.Where(g => g.transform.parent == null).ToList())
            {
                Awaken(g);
            }
        }

        static void Kill(Object obj)
        {
            if (obj is GameObject g)
            {
                g.transform.Attach(null);
                foreach (var t in g.transform.children.ToList())
                {
                    Kill(t.gameObject);
                }
                objects.Remove(g);
                g.components.ForEach(Kill);
            }
            obj.destroyed = true;
            if (obj is MonoBehaviour m)
            {
                m.live = false;
            }
        }

        /// <summary>
        /// Copies the whole hierarchy; references that point inside it point at the copy's
        /// counterparts.
        /// </summary>
        internal static GameObject Clone(GameObject original, Transform parent, Vector3? position, Quaternion rotation)
        {
            var map = new Dictionary<Object, Object>();
            var copy = Copy(original, map);
            copy.name = original.name + "(Clone)";
            foreach (var c in map.Values.OfType<MonoBehaviour>())
            {
                Remap(c, map);
            }
            copy.transform.Attach(parent);
            if (position.HasValue)
            {
                copy.transform.position = position.Value;
                copy.transform.rotation = rotation;
            }
            Awaken(copy);
            return copy;
        }
        static GameObject Copy(GameObject g, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(g.name) { layer = g.layer, self = g.self };
            map[g] = copy;
            map[g.transform] = copy.transform;
            copy.transform.localPosition = g.transform.localPosition;
            copy.transform.localRotation = g.transform.localRotation;
            foreach (var c in g.components.Skip(1))
            {
                var n = (Component)c.Copy();
                if (n is MonoBehaviour m)
                {
                    m.awoken = m.live = m.started = false;
                }
                map[c] = copy.Add(n);
            }
            foreach (var t in g.transform.children)
            {
                Copy(t.gameObject, map).transform.Attach(copy.transform);
            }
            return copy;
        }
        static void Remap(MonoBehaviour c, Dictionary<Object, Object> map)
        {
            for (var t = c.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
            {
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.GetValue(c) is Object o && map.TryGetValue(o, out var n))
                    {
                        f.SetValue(c, n);
                    }
                    else if (f.GetValue(c) is Object[] a)
                    {
                        var b = (Object[])a.Clone();
                        for (int i = 0; i < b.Length; i++)
                        {
                            if (b[i] is not null && map.TryGetValue(b[i], out var e))
                            {
                                b[i] = e;
                            }
                        }
                        f.SetValue(c, b);
                    }
                }
            }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        internal static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        internal static string pending;

        /// <summary>
        /// The host's side: build makes the scene's objects, as the editor's scene file would hold
        /// them.
        /// </summary>
        public static void Register(string sceneName, Action build) => scenes[sceneName] = build;

        /// <summary>
        /// On the next frame, destroys all but the DontDestroyOnLoad objects and builds the scene.
        /// </summary>
        public static void LoadScene(string sceneName) => pending = sceneName;
    }
}

namespace UnityEngine.UI
{
    public class Button : Behaviour
    {
        public bool interactable = true;
    }

    public class Text : Behaviour
    {
        public string text;
    }

    public class Image : Behaviour
    {
        public float fillAmount = 1;
        public Color color = new Color(1, 1, 1, 1);
    }
}

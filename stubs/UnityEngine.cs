// Stand-in for the Unity engine (UnityEngine, UnityEngine.SceneManagement, UnityEngine.Events), not
// Unity's code: only the members the game's scripts call, and Engine, the host's side, which loads
// scenes built in code, runs 0.02 s frames and prints what a player would see and hear.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(float d, Vector3 a) => new Vector3(d * a.x, d * a.y, d * a.z);
        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##})", x, y, z);
    }

    public struct Quaternion
    {
        public static Quaternion identity => default;
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
        internal bool Contains(Vector3 p) => p.x >= x && p.x < x + width && p.y >= y && p.y < y + height;
    }

    public class Object
    {
        public virtual string name { get; set; }
        public static T Instantiate<T>(T original) where T : Object => Engine.Copy(original, null);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object => Engine.Copy(original, position);
        public static void Destroy(Object obj, float t = 0) => Engine.Destroy(obj, t);
    }

    public class Sprite : Object { }
    public class Texture : Object { }
    public class Material : Object { }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
        public bool CompareTag(string tag) => gameObject.CompareTag(tag);
    }

    public class Behaviour : Component { }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
        public void Invoke(string methodName, float time) => Engine.Invoke(this, methodName, time);
        public static void print(object message) => Debug.Log(message);
    }

    public class Transform : Component
    {
        internal Vector3 local, euler;
        internal Transform parent;
        internal readonly List<Transform> children = new List<Transform>();

        /// <summary>
        /// In this stub, the world position is the parent's position plus the local offset, so a
        /// parent's rotation and scale never affect it. In Unity, the parent's rotation and scale
        /// transform the child's local position.
        /// </summary>
        public Vector3 position
        {
            get => parent == null ? local : parent.position + local;
            set => local = parent == null ? value : value - parent.position;
        }

        public void SetParent(Transform p, bool worldPositionStays)
        {
            var world = position;
            parent?.children.Remove(this);
            parent = p;
            p?.children.Add(this);
            if (worldPositionStays) position = world;
        }

        /// <summary>
        /// Only direct children are matched, by exact name. Unity's Transform.Find also accepts a
        /// slash-separated path to deeper descendants.
        /// </summary>
        public Transform Find(string n) => children.FirstOrDefault(c => c.name == n);
        /// <summary>
        /// Here the angles are only summed into euler, and no position changes. In Unity, Rotate
        /// turns the object and carries its children's positions around it.
        /// </summary>
        public void Rotate(float x, float y, float z) => euler += new Vector3(x, y, z);
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal List<GameObject> scene;
        public Transform transform { get; }
        public string tag { get; set; } = "Untagged";
        public bool activeSelf { get; internal set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            scene = Engine.scene;
            scene?.Add(this);
        }

        public bool CompareTag(string t) => tag == t;
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T GetComponentInChildren<T>()
        {
            var found = GetComponent<T>();
            foreach (var child in transform.children)
                if (found == null && child.gameObject.activeSelf) found = child.gameObject.GetComponentInChildren<T>();
            return found;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var c = Engine.Construct(() => new T());
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        public void SetActive(bool value)
        {
            if (activeSelf == value) return;
            var tree = Engine.Tree(this).Select(g => (g, was: g.activeInHierarchy)).ToList();
            activeSelf = value;
            foreach (var (g, was) in tree)
                if (g.activeInHierarchy != was) Engine.Activated(g, !was);
        }

        public static GameObject Find(string name) => Engine.scene?.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
    }

    public class Collider : Component { }

    public class BoxCollider : Collider
    {
        public Vector3 size = new Vector3(1, 1, 1);
        public bool isTrigger;
    }

    public class Collision
    {
        public GameObject gameObject { get; }
        public Collision(GameObject other) { gameObject = other; }
    }

    public class Animator : Behaviour
    {
        internal readonly SortedDictionary<string, bool> flags = new SortedDictionary<string, bool>();
        public void SetBool(string name, bool value) => flags[name] = value;
    }

    public class AudioSource : Behaviour
    {
        public void Play() => Engine.Log(AudioListener.volume == 0 ? "sound " + name + " (silent, volume 0)" : "sound " + name);
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public static class Application
    {
        public static void OpenURL(string url) => Engine.Log("open URL " + url);
    }

    public static class Debug
    {
        public static void Log(object message) => Engine.Log(Convert.ToString(message, CultureInfo.InvariantCulture));
    }

    public static class RenderSettings
    {
        public static Material skybox;
    }

    public static class Resources
    {
        /// <summary>
        /// An object comes back only when a .png for the path exists in a Resources folder beside
        /// the program, and it carries just the path as its name. Unity loads the asset itself from
        /// the project's Resources folders.
        /// </summary>
        public static T Load<T>(string path) where T : Object, new() =>
            File.Exists(Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png")) ? new T { name = path } : null;
    }

    public static class Screen
    {
        /// <summary>
        /// The height is fixed at 1920 in this stub. Unity gives the real height of the screen or
        /// window in pixels.
        /// </summary>
        public static int height => Engine.constructing
            ? throw new InvalidOperationException("Screen.height may not be read while a component is created; read it in Awake or Start")
            : 1920;
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime { get; internal set; }
        internal static double time;
    }

    public static class Random
    {
        static System.Random rng = new System.Random();
        public static void InitState(int seed) => rng = new System.Random(seed);
        public static int Range(int minInclusive, int maxExclusive) => rng.Next(minInclusive, maxExclusive);
    }

    public enum EventType { Repaint }

    public class Event
    {
        public EventType type;
        public static Event current { get; internal set; }
    }

    public static class GUI
    {
        public static bool RepeatButton(Rect position, Texture image, string style) => Engine.Touch is Vector3 t && position.Contains(t);
    }

    public static class PlayerPrefs
    {
        static string path;
        static readonly Dictionary<string, string> values = new Dictionary<string, string>();

        internal static void Open(string file)
        {
            path = file;
            values.Clear();
            if (!File.Exists(file)) return;
            foreach (var line in File.ReadAllLines(file))
            {
                var cut = line.IndexOf(' ');
                if (cut > 0) values[line.Substring(0, cut)] = line.Substring(cut + 1);
            }
        }

        /// <summary>
        /// Every set rewrites the whole file at once. Unity keeps changes in memory and writes them
        /// on PlayerPrefs.Save or when the application quits.
        /// </summary>
        static void Set(string key, string value)
        {
            values[key] = value;
            File.WriteAllLines(path, values.Select(v => v.Key + " " + v.Value));
        }

        public static bool HasKey(string key) => values.ContainsKey(key);
        public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out var v) && int.TryParse(v, out var i) ? i : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0) =>
            values.TryGetValue(key, out var v) && float.TryParse(v, NumberStyles.Float, CultureInfo.InvariantCulture, out var f) ? f : defaultValue;
        public static void SetInt(string key, int value) => Set(key, value.ToString(CultureInfo.InvariantCulture));
        public static void SetFloat(string key, float value) => Set(key, value.ToString(CultureInfo.InvariantCulture));
    }

    /// <summary>The host: scenes by name, the frame loop, input, and what is printed.</summary>
    public static class Engine
    {
        public const float Step = 0.02f;
        public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
        public static Action<string> Output = Console.WriteLine;
        public static Vector3? Touch;
        public static string Current { get; private set; }
        public static IEnumerable<GameObject> Objects => scene ?? Enumerable.Empty<GameObject>();

        internal static List<GameObject> scene;
        static bool loading;
        internal static bool constructing;
        static string pending;
        static readonly List<(double due, MonoBehaviour b, string method)> invokes = new List<(double, MonoBehaviour, string)>();
        static readonly List<(double due, Object target)> destroys = new List<(double, Object)>();
        static HashSet<(BoxCollider, BoxCollider)> contacts = new HashSet<(BoxCollider, BoxCollider)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        public static void Log(string line) => Output(line);

        internal static T Construct<T>(Func<T> make)
        {
            constructing = true;
            try { return make(); }
            finally { constructing = false; }
        }

        /// <summary>A fresh start: no scene, time running, prefs read from the given file.</summary>
        public static void Start(string prefsFile)
        {
            scene = null;
            pending = null;
            Current = null;
            Touch = null;
            Time.timeScale = 1;
            Time.time = 0;
            invokes.Clear();
            destroys.Clear();
            contacts.Clear();
            PlayerPrefs.Open(prefsFile);
        }

        internal static void Request(string name) => pending = name;

        public static void Load(string name)
        {
            if (!Scenes.TryGetValue(name, out var build))
            {
                Log("scene " + name + " is not built");
                return;
            }
            if (scene != null)
                foreach (var g in scene.ToList())
                    if (g.activeInHierarchy) Send(g, "OnDisable");
            invokes.Clear();
            destroys.Clear();
            contacts.Clear();
            scene = new List<GameObject>();
            Current = name;
            Log("scene " + name + " loaded");
            loading = true;
            build();
            loading = false;
            foreach (var g in scene.ToList())
                if (g.activeInHierarchy) Activated(g, true);
        }

        /// <summary>One frame; a tap given as input is handled, as the UI does, just before Update.</summary>
        public static void Frame(Action input = null)
        {
            Time.deltaTime = Step * Time.timeScale;
            Time.time += Time.deltaTime;
            foreach (var b in Behaviours(false))
                if (!b.started)
                {
                    b.started = true;
                    Call(b, "Start");
                }
            if (Time.timeScale > 0)
            {
                foreach (var b in Behaviours(true)) Call(b, "FixedUpdate");
                Physics();
            }
            input?.Invoke();
            foreach (var b in Behaviours(true)) Call(b, "Update");
            foreach (var due in invokes.Where(i => i.due <= Time.time + 1e-6).OrderBy(i => i.due).ToList())
            {
                invokes.Remove(due);
                if (Alive(due.b)) Call(due.b, due.method);
            }
            Event.current = new Event { type = EventType.Repaint };
            foreach (var b in Behaviours(true)) Call(b, "OnGUI");
            foreach (var due in destroys.Where(d => d.due <= Time.time + 1e-6).ToList())
            {
                destroys.Remove(due);
                Remove(due.target);
            }
            if (pending != null)
            {
                var next = pending;
                pending = null;
                Load(next);
            }
        }

        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds / Step); i > 0; i--) Frame();
        }

        public static void Pause(bool paused)
        {
            foreach (var b in Behaviours(false)) Call(b, "OnApplicationPause", paused);
        }

        public static IEnumerable<string> Show()
        {
            yield return string.Format(CultureInfo.InvariantCulture, "scene {0}, time scale {1}, volume {2}, skybox {3}",
                Current, Time.timeScale, AudioListener.volume, RenderSettings.skybox?.name ?? "none");
            foreach (var g in Objects.Where(o => o.activeInHierarchy))
            {
                var line = "  " + g.name + " " + g.transform.position;
                var text = g.GetComponent<UI.Text>();
                if (text != null) line += " text \"" + text.text + "\"";
                var image = g.GetComponent<UI.Image>();
                if (image != null)
                    line += string.Format(CultureInfo.InvariantCulture, " fill {0:0.00} sprite {1}", image.fillAmount, (image.overrideSprite ?? image.sprite)?.name ?? "none");
                var animator = g.GetComponent<Animator>();
                if (animator != null) line += string.Concat(animator.flags.Select(f => " " + f.Key + "=" + f.Value));
                yield return line;
            }
        }

        internal static IEnumerable<GameObject> Tree(GameObject g) =>
            new[] { g }.Concat(g.transform.children.SelectMany(c => Tree(c.gameObject)));

        static List<MonoBehaviour> Behaviours(bool startedOnly) => Objects.Where(g => g.activeInHierarchy)
            .SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(b => b.started || !startedOnly).ToList();

        static bool Alive(Component c) => c.gameObject.scene != null && c.gameObject.scene == scene && c.gameObject.components.Contains(c);

        internal static void Activated(GameObject g, bool active)
        {
            if (g.scene == null || g.scene != scene || loading) return;
            foreach (var b in g.components.OfType<MonoBehaviour>().ToList())
            {
                if (active && !b.awoken)
                {
                    b.awoken = true;
                    Call(b, "Awake");
                }
                Call(b, active ? "OnEnable" : "OnDisable");
            }
        }

        static void Send(GameObject g, string message, object arg = null)
        {
            foreach (var b in g.components.OfType<MonoBehaviour>().ToList())
                if (arg == null) Call(b, message); else Call(b, message, arg);
        }

        static void Call(MonoBehaviour b, string name, params object[] args)
        {
            var key = (b.GetType(), name);
            if (!methods.TryGetValue(key, out var method))
            {
                for (var t = b.GetType(); method == null && t != typeof(MonoBehaviour); t = t.BaseType)
                    method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == args.Length);
                methods[key] = method;
            }
            try
            {
                method?.Invoke(b, args);
            }
            catch (TargetInvocationException e)
            {
                Log("exception in " + b.GetType().Name + "." + name + ": " + e.InnerException);
            }
        }

        internal static void Invoke(MonoBehaviour b, string method, float delay) => invokes.Add((Time.time + delay, b, method));

        internal static void Destroy(Object target, float delay)
        {
            if (target != null) destroys.Add((Time.time + delay, target));
        }

        static void Remove(Object target)
        {
            if (target is Component c)
            {
                if (!Alive(c)) return;
                if (c is MonoBehaviour b && c.gameObject.activeInHierarchy) Call(b, "OnDisable");
                c.gameObject.components.Remove(c);
            }
            else if (target is GameObject g && g.scene != null)
            {
                foreach (var o in Tree(g).ToList())
                {
                    if (o.activeInHierarchy) Send(o, "OnDisable");
                    o.scene.Remove(o);
                    o.scene = null;
                }
                g.transform.SetParent(null, false);
            }
        }

        /// <summary>
        /// Boxes are compared as axis-aligned, centred on the transform position and unscaled, and
        /// only the enter messages are sent. Unlike Unity, neither object needs a Rigidbody, and no
        /// Stay or Exit messages follow.
        /// </summary>
        static void Physics()
        {
            var colliders = Objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<BoxCollider>()).ToList();
            var now = new HashSet<(BoxCollider, BoxCollider)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    BoxCollider a = colliders[i], b = colliders[j];
                    Vector3 d = a.transform.position - b.transform.position, s = a.size + b.size;
                    if (Math.Abs(d.x) * 2 >= s.x || Math.Abs(d.y) * 2 >= s.y || Math.Abs(d.z) * 2 >= s.z) continue;
                    now.Add((a, b));
                    if (contacts.Contains((a, b))) continue;
                    if (a.isTrigger || b.isTrigger)
                    {
                        Send(a.gameObject, "OnTriggerEnter", b);
                        Send(b.gameObject, "OnTriggerEnter", a);
                    }
                    else
                    {
                        Send(a.gameObject, "OnCollisionEnter", new Collision(b.gameObject));
                        Send(b.gameObject, "OnCollisionEnter", new Collision(a.gameObject));
                    }
                }
            contacts = now;
        }

        internal static T Copy<T>(T original, Vector3? position) where T : Object
        {
            var root = original as GameObject ?? ((Component)(object)original).gameObject;
            var map = new Dictionary<object, object>();
            var copy = Clone(root, map);
            copy.name = root.name + "(Clone)";
            foreach (var pair in map.Where(p => p.Key is Component && !(p.Key is Transform)))
                for (var t = pair.Key.GetType(); t != typeof(MonoBehaviour) && t != typeof(Component); t = t.BaseType)
                    foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        var value = f.GetValue(pair.Key);
                        if (value is Events.UnityEvent) value = Activator.CreateInstance(value.GetType());
                        else if (value != null && map.TryGetValue(value, out var inCopy)) value = inCopy;
                        f.SetValue(pair.Value, value);
                    }
            if (position is Vector3 p) copy.transform.position = p;
            foreach (var g in Tree(copy).ToList())
                if (g.activeInHierarchy) Activated(g, true);
            return (T)map[original];
        }

        static GameObject Clone(GameObject source, Dictionary<object, object> map)
        {
            var g = new GameObject(source.name) { tag = source.tag, activeSelf = source.activeSelf };
            map[source] = g;
            map[source.transform] = g.transform;
            g.transform.local = source.transform.local;
            g.transform.euler = source.transform.euler;
            foreach (var c in source.components.Where(c => !(c is Transform)))
            {
                var copy = Construct(() => (Component)Activator.CreateInstance(c.GetType()));
                copy.gameObject = g;
                g.components.Add(copy);
                map[c] = copy;
            }
            foreach (var child in source.transform.children)
                Clone(child.gameObject, map).transform.SetParent(g.transform, false);
            return g;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) => Engine.Request(sceneName);
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();
        public void AddListener(UnityAction call) => listeners.Add(call);
        public void Invoke() => listeners.ToList().ForEach(l => l());
    }
}

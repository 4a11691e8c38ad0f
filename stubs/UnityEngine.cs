// Stand-in for the Unity engine (UnityEngine): objects, components, the script lifecycle,
// coroutines, time, scenes and PlayerPrefs, as src/ uses them. Engine (at the end) is not Unity's:
// it is what the example needs to play Unity's part: build a scene by name, step a frame, reset.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        string objName;
        public virtual string name { get { return objName; } set { objName = value; } }

        public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
        public static bool operator ==(Object a, Object b)
        {
            if (!a || !b) return !a && !b;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object o) { return o is Object ? this == (Object)o : o == null && !this; }
        public override int GetHashCode() { return base.GetHashCode(); }
        public override string ToString() { return name; }

        public static void Destroy(Object o) { if (o) Engine.toDestroy.Add(o); }
        public static void DontDestroyOnLoad(Object o)
        {
            GameObject go = o is Component ? ((Component)o).gameObject : (GameObject)o;
            go.transform.root.gameObject.kept = true;
        }

        // a live copy of the object with its children and scripts
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject src = original is Component ? ((Component)original).gameObject : (GameObject)original;
            GameObject copy = Copy(src, null);
            copy.name = src.name + "(Clone)";
            copy.transform.position = position;
            if (copy.activeInHierarchy) Engine.Awaken(copy);
            return original is Component ? (Object)copy.GetComponent(original.GetType()) : copy;
        }

        static GameObject Copy(GameObject src, Transform parent)
        {
            GameObject go = new GameObject(src.name);
            go.tag = src.tag; go.layer = src.layer; go.active = src.active;
            go.transform.parent = parent;
            go.transform.localPosition = src.transform.localPosition;
            go.transform.localScale = src.transform.localScale;
            foreach (Component c in src.comps)
                if (!(c is Transform)) go.Attach(c.Copy());
            foreach (Transform child in src.transform.children) Copy(child.gameObject, go.transform);
            return go;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public string tag { get { return gameObject.tag; } }
        public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }
        public Collider collider { get { return GetComponent<Collider>(); } }
        public AudioSource audio { get { return GetComponent<AudioSource>(); } }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }
        public Camera camera { get { return GetComponent<Camera>(); } }
        public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }
        public T GetComponentInChildren<T>() where T : class { return gameObject.GetComponentInChildren<T>(); }
        public T GetComponentInParent<T>() where T : class { return gameObject.GetComponentInParent<T>(); }
        public void SendMessage(string method, object value = null) { gameObject.SendMessage(method, value); }

        internal virtual Component Copy() { return (Component)MemberwiseClone(); }
    }

    public sealed class GameObject : Object
    {
        internal List<Component> comps = new List<Component>();
        internal bool active = true, kept;
        public Transform transform { get; private set; }
        public string tag = "Untagged";
        public int layer;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            Attach(transform);
            Engine.objects.Add(this);
        }

        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
        public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }
        public Collider collider { get { return GetComponent<Collider>(); } }

        public void SetActive(bool value)
        {
            if (active == value) return;
            bool was = activeInHierarchy;
            active = value;
            if (!was && activeInHierarchy) Engine.Awaken(this);
            else if (was && !activeInHierarchy) Engine.Disable(this);
        }

        internal void Attach(Component c)
        {
            c.gameObject = this;
            comps.Add(c);
            if (c is MonoBehaviour) { ((MonoBehaviour)c).awoken = false; ((MonoBehaviour)c).started = false; }
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            Attach(c);
            MonoBehaviour b = c as MonoBehaviour;
            if (b != null && !Engine.building && activeInHierarchy) Engine.Wake(b);
            return c;
        }

        public T GetComponent<T>() where T : class { return comps.OfType<T>().FirstOrDefault(); }
        public Component GetComponent(Type type) { return comps.FirstOrDefault(c => type.IsInstanceOfType(c)); }
        public T GetComponentInChildren<T>() where T : class
        {
            T c = GetComponent<T>();
            foreach (Transform child in transform.children)
                if (c == null && child.gameObject.activeInHierarchy) c = child.gameObject.GetComponentInChildren<T>();
            return c;
        }
        public T GetComponentInParent<T>() where T : class
        {
            T c = GetComponent<T>();
            return c != null || transform.parent == null ? c : transform.parent.gameObject.GetComponentInParent<T>();
        }

        // calls the named method, private too, on every script of the object
        public void SendMessage(string method, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            bool received = false;
            // Scripts on inactive objects are called too, while Unity sends no messages to
            // inactive objects.
            foreach (MonoBehaviour b in comps.OfType<MonoBehaviour>().ToArray()) received |= Engine.Call(b, method, value);
            if (!received && options == SendMessageOptions.RequireReceiver) Console.WriteLine("SendMessage " + method + " has no receiver!");
        }

        // active objects by name, or by a path Parent/Child
        public static GameObject Find(string path)
        {
            string[] names = path.Split('/');
            return Engine.objects.FirstOrDefault(go => go && go.activeInHierarchy && Engine.Matches(go.transform, names, names.Length - 1));
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return Engine.objects.FirstOrDefault(go => go && go.tag == tag && go.activeInHierarchy);
        }
    }

    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public class Transform : Component
    {
        Transform parentTr;
        internal List<Transform> children = new List<Transform>();
        public Vector3 localPosition { get; set; }
        public Vector3 localScale { get; set; } = Vector3.one;
        public Vector3 eulerAngles { get; set; }

        public Transform parent
        {
            get { return parentTr; }
            set
            {
                if (parentTr != null) parentTr.children.Remove(this);
                parentTr = value;
                if (value != null) value.children.Add(this);
            }
        }
        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }
        public Transform root { get { return parentTr == null ? this : parentTr.root; } }
        public Vector3 lossyScale { get { return parentTr == null ? localScale : Vector3.Scale(parentTr.lossyScale, localScale); } }
        public Vector3 position
        {
            // Rotation plays no part, whereas Unity also turns localPosition by parent rotations:
            // a parent at (10,0,0) scaled 2 with local (1,0,0) gives (12,0,0).
            get { return parentTr == null ? localPosition : parentTr.position + Vector3.Scale(parentTr.lossyScale, localPosition); }
            set { localPosition = parentTr == null ? value : Vector3.Unscale(value - parentTr.position, parentTr.lossyScale); }
        }

        public Transform FindChild(string path)
        {
            Transform t = this;
            foreach (string n in path.Split('/'))
                if (t != null) t = t.children.FirstOrDefault(c => c.gameObject.name == n);
            return t;
        }

        /// <summary>
        /// Angles just add up and are never wrapped, whereas Unity composes the rotation and
        /// reports eulerAngles within 0 to 360.
        /// </summary>
        public void Rotate(Vector3 eulers) { eulerAngles += eulers; }
        public bool IsChildOf(Transform other) { return this == other || (parentTr != null && parentTr.IsChildOf(other)); }
    }

    public class Behaviour : Component
    {
        bool on = true;
        public bool enabled
        {
            get { return on; }
            set
            {
                if (on == value) return;
                on = value;
                MonoBehaviour b = this as MonoBehaviour;
                if (b != null && b.awoken && gameObject.activeInHierarchy) Engine.Call(b, value ? "OnEnable" : "OnDisable");
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public Coroutine StartCoroutine(IEnumerator routine) { return Engine.Run(this, routine, null); }
        public Coroutine StartCoroutine(string method)
        {
            return Engine.Run(this, (IEnumerator)Engine.Method(GetType(), method, 0).Invoke(this, null), method);
        }
        public void StopCoroutine(string method)
        {
            foreach (Coroutine c in Engine.routines.Where(c => c.owner == this && c.name == method)) c.stopped = true;
        }
        public void Invoke(string method, float time) { Engine.invokes.Add(new Coroutine { owner = this, name = method, due = Time.time + time }); }
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal string name;
        internal float due;
        internal int frame;
        internal bool stopped;
    }

    public class YieldInstruction { }
    public class WaitForSeconds : YieldInstruction
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    [AttributeUsage(AttributeTargets.Field)] public class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Class)] public class ExecuteInEditMode : Attribute { }

    public static class Time
    {
        public static float time, timeScale = 1f;
        internal static float levelLoadTime;
        public static float deltaTime { get { return Engine.FrameTime * timeScale; } }
        public static float timeSinceLevelLoad { get { return time - levelLoadTime; } }
    }

    public static class Application
    {
        public static string loadedLevelName = "";
        public static void LoadLevel(string name) { Engine.pendingLevel = name; }
        /// <summary>
        /// Both only print a line; Unity would end the player or open the URL.
        /// </summary>
        public static void Quit() { Console.WriteLine("Application.Quit"); }
        public static void OpenURL(string url) { Console.WriteLine("Application.OpenURL " + url); }
    }

    // kept in a file, so that progress survives a restart
    public static class PlayerPrefs
    {
        /// <summary>
        /// Only ints are stored, unlike Unity's PlayerPrefs, which also hold floats and strings.
        /// </summary>
        static Dictionary<string, int> prefs;
        static string File { get { return Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".notalone-playerprefs"); } }

        internal static Dictionary<string, int> All
        {
            get
            {
                if (prefs == null)
                {
                    prefs = new Dictionary<string, int>();
                    if (System.IO.File.Exists(File))
                        foreach (string line in System.IO.File.ReadAllLines(File))
                        {
                            int at = line.LastIndexOf('=');
                            if (at > 0) prefs[line.Substring(0, at)] = int.Parse(line.Substring(at + 1));
                        }
                }
                return prefs;
            }
        }

        public static int GetInt(string key, int defaultValue = 0) { int v; return All.TryGetValue(key, out v) ? v : defaultValue; }
        /// <summary>
        /// The file is rewritten on every SetInt and DeleteAll, while Unity keeps changes in memory
        /// until Save or quit.
        /// </summary>
        public static void SetInt(string key, int value) { All[key] = value; Save(); }
        public static void DeleteAll() { All.Clear(); Save(); }
        static void Save() { System.IO.File.WriteAllLines(File, All.Select(p => p.Key + "=" + p.Value)); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        /// <summary>
        /// Draws nothing; Unity draws the line in the Scene view.
        /// </summary>
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
    }

    public static class Random
    {
        static System.Random rnd = new System.Random();
        /// <summary>
        /// NextDouble stays below 1, so max is never returned, while Unity's float Range can return
        /// max.
        /// </summary>
        public static float Range(float min, float max) { return min + (float)rnd.NextDouble() * (max - min); }
        public static int Range(int min, int max) { return rnd.Next(min, max); }
    }

    public static class Mathf
    {
        public const float Infinity = float.PositiveInfinity;
        public static float Abs(float f) { return Math.Abs(f); }
    }

    public enum KeyCode { None, LeftArrow, RightArrow }
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }

    // input as the example sets it for a frame: keyDown, touches, mouse (1 down, 2 held, 3 up)
    public static class Input
    {
        public static KeyCode keyDown;
        public static List<Touch> touches = new List<Touch>();
        public static int mouse;
        public static Vector3 mousePosition;
        public static bool GetKeyDown(KeyCode key) { return keyDown == key; }
        public static int touchCount { get { return touches.Count; } }
        public static Touch GetTouch(int index) { return touches[index]; }
        /// <summary>
        /// The button number is ignored; every button reads the one mouse state.
        /// </summary>
        public static bool GetMouseButtonDown(int button) { return mouse == 1; }
        /// <summary>
        /// True only on the held state (2), not on the frame of the press as in Unity.
        /// </summary>
        public static bool GetMouseButton(int button) { return mouse == 2; }
        public static bool GetMouseButtonUp(int button) { return mouse == 3; }
    }

    public static class LayerMask
    {
        static Dictionary<string, int> layers = new Dictionary<string, int> { { "Default", 0 } };
        public static int NameToLayer(string name)
        {
            // An unknown name gets a new number, 8 for the first, where Unity returns -1.
            if (!layers.ContainsKey(name)) layers[name] = layers.Count + 7;
            return layers[name];
        }
    }

    // the engine's loop, as the example plays it
    public static class Engine
    {
        public const float FrameTime = 1f / 60f;
        public static Action<string> SceneBuilder;
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<Object> toDestroy = new List<Object>();
        internal static List<Coroutine> routines = new List<Coroutine>(), invokes = new List<Coroutine>();
        internal static string pendingLevel;
        internal static bool building;
        static int frameCount;
        static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

        public static IEnumerable<GameObject> Objects { get { return objects.Where(go => go); } }
        public static IDictionary<string, int> Prefs { get { return PlayerPrefs.All; } }

        // a fresh world: no objects, time at zero, empty PlayerPrefs
        public static void Reset()
        {
            foreach (GameObject go in objects.ToArray()) Remove(go);
            routines.Clear(); invokes.Clear(); toDestroy.Clear();
            Time.time = 0; Time.timeScale = 1;
            Input.keyDown = KeyCode.None; Input.touches.Clear(); Input.mouse = 0;
            PlayerPrefs.DeleteAll();
            pendingLevel = null;
        }

        // swaps every object not kept for the named scene, built by SceneBuilder
        public static void Load(string level)
        {
            foreach (GameObject go in objects.Where(go => !go.transform.root.gameObject.kept).ToArray()) Remove(go);
            int first = objects.Count;
            Application.loadedLevelName = level;
            Time.levelLoadTime = Time.time;
            building = true;
            try { SceneBuilder(level); }
            finally { building = false; }
            foreach (GameObject go in objects.Skip(first).Where(go => go.transform.parent == null && go.activeInHierarchy).ToArray()) Awaken(go);
        }

        // one frame; inFrame (a contact, a button press) happens after FixedUpdate, where Unity's physics step is
        public static void Step(Action inFrame = null)
        {
            MonoBehaviour[] live = Live();
            foreach (MonoBehaviour b in live) if (!b.started && Runs(b)) { b.started = true; Call(b, "Start"); }
            // FixedUpdate runs exactly once per Step, whereas Unity runs it on a fixed timestep,
            // zero or several times per frame.
            foreach (MonoBehaviour b in live) if (b.started && Runs(b)) Call(b, "FixedUpdate");
            if (inFrame != null) inFrame();
            foreach (MonoBehaviour b in live) if (b.started && Runs(b)) Call(b, "Update");
            foreach (Coroutine c in routines.ToArray())
                if (!c.owner || !c.owner.gameObject.activeInHierarchy || c.stopped) routines.Remove(c);
                else if (c.frame < frameCount && Time.time >= c.due) Resume(c);
            foreach (Coroutine c in invokes.Where(c => Time.time >= c.due).ToArray())
            {
                invokes.Remove(c);
                if (c.owner) Call(c.owner, c.name);
            }
            foreach (Object o in toDestroy.ToArray()) Destroyed(o);
            toDestroy.Clear();
            Time.time += Time.deltaTime;
            frameCount++;
            if (pendingLevel != null) { string level = pendingLevel; pendingLevel = null; Load(level); }
        }

        static MonoBehaviour[] Live() { return objects.SelectMany(go => go.comps.OfType<MonoBehaviour>()).ToArray(); }
        static bool Runs(MonoBehaviour b) { return b && b.enabled && b.awoken && b.gameObject.activeInHierarchy; }

        internal static bool Matches(Transform t, string[] names, int i)
        {
            return t.gameObject.name == names[i] && (i == 0 || (t.parent != null && Matches(t.parent, names, i - 1)));
        }

        // Awake then OnEnable for each script that has just become active
        internal static void Awaken(GameObject root)
        {
            List<MonoBehaviour> found = new List<MonoBehaviour>();
            Collect(root, found);
            foreach (MonoBehaviour b in found) if (!b.awoken) { b.awoken = true; Call(b, "Awake"); }
            foreach (MonoBehaviour b in found) if (b && b.enabled && b.gameObject.activeInHierarchy) Call(b, "OnEnable");
        }

        internal static void Wake(MonoBehaviour b)
        {
            b.awoken = true;
            Call(b, "Awake");
            if (b.enabled) Call(b, "OnEnable");
        }

        internal static void Disable(GameObject root)
        {
            List<MonoBehaviour> found = new List<MonoBehaviour>();
            Collect(root, found);
            foreach (MonoBehaviour b in found) if (b.enabled && b.awoken) Call(b, "OnDisable");
        }

        static void Collect(GameObject go, List<MonoBehaviour> found)
        {
            if (!go.active || !go) return;
            found.AddRange(go.comps.OfType<MonoBehaviour>());
            foreach (Transform child in go.transform.children.ToArray()) Collect(child.gameObject, found);
        }

        static void Destroyed(Object o)
        {
            Component c = o as Component;
            // No OnDestroy is sent for destroyed components or objects, whereas Unity calls it on
            // destroyed scripts.
            if (c == null) { Remove((GameObject)o); return; }
            MonoBehaviour b = c as MonoBehaviour;
            if (b != null && b.enabled && b.awoken && b.gameObject.activeInHierarchy) Call(b, "OnDisable");
            c.destroyed = true;
            c.gameObject.comps.Remove(c);
        }

        static void Remove(GameObject go)
        {
            if (go.destroyed) return;
            if (go.activeInHierarchy) Disable(go);
            go.transform.parent = null;
            Purge(go);
        }

        static void Purge(GameObject go)
        {
            foreach (Transform child in go.transform.children) Purge(child.gameObject);
            go.destroyed = true;
            foreach (Component c in go.comps) c.destroyed = true;
            objects.Remove(go);
        }

        internal static Coroutine Run(MonoBehaviour owner, IEnumerator routine, string name)
        {
            Coroutine c = new Coroutine { owner = owner, routine = routine, name = name };
            routines.Add(c);
            Resume(c);
            return c;
        }

        static void Resume(Coroutine c)
        {
            bool more = false;
            try { more = c.routine.MoveNext(); }
            catch (Exception e) { Print(e); }
            if (!more || c.stopped) { routines.Remove(c); return; }
            WaitForSeconds wait = c.routine.Current as WaitForSeconds;
            c.frame = frameCount;
            c.due = Time.time + (wait != null ? wait.seconds : 0);
        }

        internal static MethodInfo Method(Type type, string name, int args)
        {
            string key = type.FullName + "." + name + "/" + args;
            MethodInfo m;
            if (!methods.TryGetValue(key, out m))
            {
                for (Type t = type; m == null && t != null; t = t.BaseType)
                    m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                         .FirstOrDefault(mi => mi.Name == name && mi.GetParameters().Length == args);
                methods[key] = m;
            }
            return m;
        }

        // calls a script's method by name, as Unity's messages do; an exception is printed and the frame goes on
        internal static bool Call(MonoBehaviour b, string name, object value = null)
        {
            MethodInfo m = value != null ? Method(b.GetType(), name, 1) ?? Method(b.GetType(), name, 0) : Method(b.GetType(), name, 0);
            if (m == null) return false;
            try { m.Invoke(b, m.GetParameters().Length == 1 ? new[] { value } : null); }
            catch (TargetInvocationException e) { Print(e.InnerException); }
            return true;
        }

        static void Print(Exception e)
        {
            Console.WriteLine(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
        }
    }
}

// Stand-in for the Unity engine's object model (not Unity itself): game objects, components,
// transforms, Unity's messages, coroutines, Invoke and scene loading, run frame by frame by
// Engine. Nothing is rendered, no physics is solved and no sound is output.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        public static implicit operator bool(Object o) => o != null && !o.destroyed;

        /// <summary>An active copy of the object (or of the object a component is on) at the given place.</summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            var source = original as GameObject ?? (original as Component).gameObject;
            var map = new Dictionary<object, object>();
            Engine.building++;
            var copy = Engine.Clone(source, null, map);
            foreach (var c in map.Values.OfType<Component>()) Engine.Remap(c, map);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            copy.active = true;
            Engine.building--;
            Engine.Wake(copy);
            return original is GameObject ? copy as T : map[original] as T;
        }

        public static void Destroy(Object o)
        {
            // Removal happens at once here and sends no OnDisable or OnDestroy. Unity defers
            // destruction to the end of the frame and sends those messages.
            if (o is Component c) { c.gameObject.components.Remove(c); c.destroyed = true; return; }
            var go = (GameObject)o;
            // The object and its children leave Engine.all immediately and no messages are sent.
            // Unity waits until the end of the frame and sends OnDisable and OnDestroy.
            go.transform.parent = null;
            Engine.Remove(go);
        }

        public static void DontDestroyOnLoad(Object o) => ((o as GameObject) ?? (o as Component).gameObject).kept = true;

        public static T FindObjectOfType<T>() where T : Object =>
            Engine.all.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().FirstOrDefault();
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        internal bool active = true, kept;
        internal readonly List<Component> components = new List<Component>();
        public Transform transform;

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            components.Add(transform = new Transform { gameObject = this });
            Engine.all.Add(this);
        }

        public GameObject gameObject => this;
        public bool activeSelf => active;
        public bool activeInHierarchy => active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            // Deactivating sends no OnDisable here, unlike Unity. Only a change from inactive to
            // active in the hierarchy wakes components.
            active = value;
            if (!was && activeInHierarchy) Engine.Wake(this);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (GetComponent(r.type) == null) AddComponent(r.type);
            var c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            components.Add(c);
            if (activeInHierarchy && Engine.building == 0) Engine.WakeComponent(c);
            return c;
        }

        public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();
        public T[] GetComponentsInParent<T>() => transform.parent ? GetComponents<T>().Concat(transform.parent.gameObject.GetComponentsInParent<T>()).ToArray() : GetComponents<T>();

        public T GetComponentInChildren<T>()
        {
            var mine = GetComponent<T>();
            if (mine != null) return mine;
            foreach (var child in transform.children)
            {
                if (!child.gameObject.activeInHierarchy) continue;
                var found = child.gameObject.GetComponentInChildren<T>();
                if (found != null) return found;
            }
            return default;
        }

        public static GameObject Find(string name) => Engine.all.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        /// <summary>
        /// Any tag string is searched, and an unknown tag gives null. Unity throws for a tag that
        /// is not defined.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) => Engine.all.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);
    }

    public class Component : Object
    {
        public GameObject gameObject;
        internal bool awoken, started;
        public Transform transform => gameObject.transform;
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
        internal Component Copy() => (Component)MemberwiseClone();
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// This is a plain field: changing it sends no OnEnable or OnDisable, unlike Unity. Engine
        /// still stops sending frame messages to a disabled behaviour.
        /// </summary>
        public bool enabled = true;
    }

    public class Coroutine { }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var r = new Engine.Routine { owner = this };
            r.stack.Push(routine);
            if (Engine.Step(r)) Engine.routines.Add(r);
            return new Coroutine();
        }

        public void Invoke(string methodName, float time) =>
            Engine.invokes.Add(new Engine.Pending { owner = this, method = methodName, time = time });
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public Type type;
        public RequireComponent(Type type) { this.type = type; }
    }

    public class Transform : Component
    {
        Vector3 place;
        Transform up;
        internal readonly List<Transform> children = new List<Transform>();
        /// <summary>
        /// Rotation is a plain field: setting it neither turns nor moves the children, while in
        /// Unity children turn with their parent.
        /// </summary>
        public Quaternion rotation = Quaternion.identity;

        public Transform parent
        {
            get => up;
            set { up?.children.Remove(this); up = value; value?.children.Add(this); }
        }

        /// <summary>Moving a transform carries its children along.</summary>
        public Vector3 position
        {
            get => place;
            set { var delta = value - place; place = value; foreach (var c in children) c.position += delta; }
        }

        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        public Vector3 forward { get => rotation * Vector3.forward; set => rotation = Quaternion.LookRotation(value); }
        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
        public Vector3 localEulerAngles => (parent ? Quaternion.Inverse(parent.rotation) * rotation : rotation).eulerAngles;
        public Vector3 TransformDirection(Vector3 direction) => rotation * direction;
        public Vector3 InverseTransformDirection(Vector3 direction) => Quaternion.Inverse(rotation) * direction;
        public void LookAt(Transform target) => rotation = Quaternion.LookRotation(target.position - position);
        public void Rotate(Vector3 axis, float angle) => rotation = rotation * Quaternion.AngleAxis(angle, axis);
    }

    public static class Time
    {
        public static float deltaTime;
        public static float timeScale = 1;
        public static int frameCount;
    }

    /// <summary>
    /// The host's side of the engine: registers and loads scenes, runs frames and sends Unity's
    /// messages. Scenes are built by code that the host registers under the scene's name.
    /// </summary>
    public static class Engine
    {
        internal class Routine { public MonoBehaviour owner; public Stack<IEnumerator> stack = new Stack<IEnumerator>(); public float wait; public AsyncOperation op; }
        internal class Pending { public MonoBehaviour owner; public string method; public float time; public AsyncOperation op; }

        public static readonly List<GameObject> all = new List<GameObject>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        internal static readonly List<Routine> routines = new List<Routine>();
        internal static readonly List<Pending> invokes = new List<Pending>(), loads = new List<Pending>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        internal static int building;
        internal static string pendingScene;
        public static string activeScene = "";
        /// <summary>Seconds that an asynchronous scene load takes.</summary>
        public static float loadSeconds = 1;
        /// <summary>The last exception a script threw; like Unity, the frame goes on after it is printed.</summary>
        public static Exception lastError;

        public static void Register(string scene, Action build) => scenes[scene] = build;

        /// <summary>Unloads every object not kept by DontDestroyOnLoad, builds the scene, then starts its objects.</summary>
        public static void LoadScene(string scene)
        {
            pendingScene = null;
            foreach (var go in all.Where(g => g.transform.parent == null && !g.kept).ToList()) Remove(go);
            activeScene = scene;
            Build(scenes[scene]);
        }

        /// <summary>Runs build with no messages sent, then wakes what it made, as a scene load does.</summary>
        public static void Build(Action build)
        {
            building++;
            try { build(); } finally { building--; }
            foreach (var go in all.ToList()) if (go.activeInHierarchy) foreach (var c in go.components.ToList()) if (!c.awoken) WakeComponent(c);
        }

        /// <summary>Clears every object, timer and loaded scene, for a fresh start.</summary>
        public static void Reset()
        {
            foreach (var go in all.ToList()) go.destroyed = true;
            all.Clear(); routines.Clear(); invokes.Clear(); loads.Clear();
            pendingScene = null; activeScene = ""; lastError = null;
            Time.timeScale = 1;
        }

        internal static void Remove(GameObject go)
        {
            go.destroyed = true;
            all.Remove(go);
            foreach (var child in go.transform.children.ToList()) Remove(child.gameObject);
        }

        internal static void Wake(GameObject go)
        {
            if (building > 0 || !go.activeInHierarchy) return;
            foreach (var c in go.components.ToList()) WakeComponent(c);
            foreach (var child in go.transform.children.ToList()) Wake(child.gameObject);
        }

        internal static void WakeComponent(Component c)
        {
            if (!c.awoken) { c.awoken = true; Send(c, "Awake"); }
            if (c is Behaviour b && b.enabled && c.gameObject.activeInHierarchy) Send(c, "OnEnable");
        }

        internal static GameObject Clone(GameObject source, Transform parent, Dictionary<object, object> map)
        {
            var copy = new GameObject(source.name) { tag = source.tag, active = source.active };
            map[source] = copy;
            map[source.transform] = copy.transform;
            copy.transform.rotation = source.transform.rotation;
            copy.transform.position = source.transform.position;
            copy.transform.parent = parent;
            foreach (var c in source.components.Where(c => !(c is Transform)))
            {
                var cc = c.Copy();
                cc.gameObject = copy;
                cc.awoken = cc.started = false;
                copy.components.Add(cc);
                map[c] = cc;
            }
            foreach (var child in source.transform.children) Clone(child.gameObject, copy.transform, map);
            return copy;
        }

        /// <summary>References inside the copied tree are pointed at the copies, as Unity does.</summary>
        internal static void Remap(Component c, Dictionary<object, object> map)
        {
            for (var t = c.GetType(); t != typeof(Component); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    var v = f.GetValue(c);
                    if (v != null && map.TryGetValue(v, out var mapped)) f.SetValue(c, mapped);
                    else if (v is Object[] array)
                    {
                        var copy = (Object[])array.Clone();
                        for (int i = 0; i < copy.Length; i++) if (copy[i] != null && map.TryGetValue(copy[i], out var m)) copy[i] = (Object)m;
                        f.SetValue(c, copy);
                    }
                }
        }

        static MethodInfo Method(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out var m)) return m;
            for (var t = type; t != null && m == null; t = t.BaseType)
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).FirstOrDefault(x => x.Name == name);
            return methods[(type, name)] = m;
        }

        /// <summary>Calls the message on the component if its script has it; an exception is printed, not thrown.</summary>
        public static void Send(Component c, string message, params object[] args)
        {
            var m = Method(c.GetType(), message);
            if (m == null || m.GetParameters().Length != args.Length) return;
            try { m.Invoke(c, args); }
            catch (TargetInvocationException e)
            {
                lastError = e.InnerException;
                Console.WriteLine("Exception in " + c.GetType().Name + "." + message + ": " + e.InnerException);
            }
        }

        /// <summary>Sends a message to every enabled component of every active object.</summary>
        public static void SendAll(string message, params object[] args)
        {
            foreach (var c in Live()) Send(c, message, args);
        }

        static List<Component> Live() => all.Where(g => g.activeInHierarchy).SelectMany(g => g.components)
            .Where(c => !(c is Behaviour b) || b.enabled).ToList();

        /// <summary>Runs one frame of dt seconds: Start, FixedUpdate, Update, Invoke, coroutines, LateUpdate.</summary>
        public static void Frame(float dt)
        {
            if (pendingScene != null) LoadScene(pendingScene);
            Time.frameCount++;
            Time.deltaTime = dt * Time.timeScale;
            foreach (var l in loads.ToList())
                if ((l.time -= dt) <= 0) { loads.Remove(l); l.op.isDone = true; pendingScene = l.method; }
            var live = StartAll();
            foreach (var message in new[] { "FixedUpdate", "Update" })
                foreach (var c in live) if (Running(c)) Send(c, message);
            foreach (var p in invokes.ToList())
            {
                if (p.owner.destroyed || p.owner.gameObject.destroyed) { invokes.Remove(p); continue; }
                if ((p.time -= Time.deltaTime) > 0) continue;
                invokes.Remove(p);
                Send(p.owner, p.method);
            }
            foreach (var r in routines.ToList())
            {
                if (!Running(r.owner)) { routines.Remove(r); continue; }
                if (r.wait > 0 && (r.wait -= Time.deltaTime) > 0) continue;
                if (r.op != null && !r.op.isDone) continue;
                if (!Step(r)) routines.Remove(r);
            }
            foreach (var c in live) if (Running(c)) Send(c, "LateUpdate");
        }

        /// <summary>Runs Start on every live component that has not started; as Unity does before a frame's input.</summary>
        public static List<Component> StartAll()
        {
            var live = Live();
            foreach (var c in live) if (!c.started) { c.started = true; Send(c, "Start"); }
            return live;
        }

        static bool Running(Component c) => !c.destroyed && c.gameObject.activeInHierarchy && (!(c is Behaviour b) || b.enabled);

        /// <summary>Runs frames at 30 a second for the given seconds of unscaled time.</summary>
        public static void Run(float seconds)
        {
            for (int i = 0; i < Math.Round(seconds * 30); i++) Frame(1f / 30);
        }

        internal static bool Step(Routine r)
        {
            r.wait = 0; r.op = null;
            while (r.stack.Count > 0)
            {
                var top = r.stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { lastError = e; Console.WriteLine("Exception in coroutine: " + e); return false; }
                if (!more) { r.stack.Pop(); continue; }
                switch (top.Current)
                {
                    case WaitForSeconds w: r.wait = w.seconds; return true;
                    case AsyncOperation op: r.op = op; return true;
                    case IEnumerator inner: r.stack.Push(inner); continue;
                    default: return true;
                }
            }
            return false;
        }

        internal static AsyncOperation LoadAsync(string scene)
        {
            var op = new AsyncOperation();
            loads.Add(new Pending { method = scene, time = loadSeconds, op = op });
            return op;
        }
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class AsyncOperation
    {
        /// <summary>
        /// This field is never read here. A load finishes after Engine.loadSeconds whatever it
        /// holds, while Unity holds the scene back until it is set true.
        /// </summary>
        public bool allowSceneActivation = true;
        public bool isDone;
    }
}

// Stand-in for the Unity engine (not the real engine). Engine is the small surface a host uses to
// run the scripts as Unity would: it registers scene builders, Resources assets and prefabs, runs
// one frame at a fixed step and lists the active objects. The rest of the file is the engine's
// static API the scripts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>
        /// Where played sounds, Debug lines and errors are printed.
        /// </summary>
        public static TextWriter Output = Console.Out;

        static readonly List<GameObject> roots = new List<GameObject>();
        static readonly List<GameObject> prefabs = new List<GameObject>();
        static readonly List<Component> components = new List<Component>();
        static readonly List<Coroutine> routines = new List<Coroutine>();
        static readonly List<Object> toDestroy = new List<Object>();
        static readonly Dictionary<string, Action> sceneBuilders = new Dictionary<string, Action>();
        static readonly Dictionary<string, Object> resources = new Dictionary<string, Object>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static long nextOrder, frame;
        static bool loading;
        static string pendingScene;
        internal static string activeScene = "";
        internal static int sceneHandle;

        public static void RegisterScene(string name, Action builder) { sceneBuilders[name] = builder; }
        public static void RegisterResource(string path, Object asset) { resources[path] = asset; }

        /// <summary>
        /// Keeps a prefab out of the scene: it never runs and is only copied by Instantiate.
        /// </summary>
        public static GameObject MakePrefab(GameObject go)
        {
            if (go.transform.parent != null) go.transform.parent = null;
            RemoveRoot(go);
            go.isAsset = true;
            prefabs.Add(go);
            return go;
        }

        /// <summary>
        /// Every GameObject active in the hierarchy, parents before their children.
        /// </summary>
        public static IEnumerable<GameObject> ActiveObjects()
        {
            foreach (GameObject root in roots.ToArray())
                foreach (GameObject go in Walk(root))
                    yield return go;
        }

        static IEnumerable<GameObject> Walk(GameObject go)
        {
            if (!go.activeInHierarchy) yield break;
            yield return go;
            foreach (Transform child in go.transform.children.ToArray())
                foreach (GameObject g in Walk(child.gameObject))
                    yield return g;
        }

        /// <summary>
        /// Runs one frame of 1/60 s: Start, Update, coroutines and invokes, then the end of the
        /// frame (destroys and a pending scene load).
        /// </summary>
        public static void Step()
        {
            frame++;
            Time.deltaTime = 1f / 60f;
            Time.time += Time.deltaTime;
            bool startedAny = true;
            while (startedAny)
            {
                startedAny = false;
                foreach (Component c in components.ToArray())
                    if (c is MonoBehaviour mb && mb.awoken && !mb.started && mb.enabled && !mb.destroyed && mb.go.activeInHierarchy)
                    {
                        mb.started = true;
                        startedAny = true;
                        Send(mb, "Start");
                    }
            }
            // Only Start and Update are sent during a frame here. Unity's frame also calls
            // FixedUpdate and LateUpdate, which this Step never calls.
            foreach (Component c in components.ToArray())
                if (c is MonoBehaviour mb && mb.started && mb.enabled && !mb.destroyed && mb.go.activeInHierarchy)
                    Send(mb, "Update");
            foreach (Coroutine r in routines.ToArray())
            {
                if (r.owner.destroyed || !r.owner.go.activeInHierarchy) { routines.Remove(r); continue; }
                if (Time.time + 1e-4f >= r.wakeTime && frame >= r.wakeFrame) Advance(r);
            }
            EndOfFrame();
        }

        static void EndOfFrame()
        {
            while (toDestroy.Count > 0)
            {
                Object[] list = toDestroy.ToArray();
                toDestroy.Clear();
                foreach (Object o in list) DestroyNow(o);
            }
            if (pendingScene != null)
            {
                string name = pendingScene;
                pendingScene = null;
                foreach (GameObject root in roots.Concat(prefabs).ToArray())
                    if (!root.keep) DestroyNow(root);
                prefabs.Clear();
                activeScene = name;
                sceneHandle++;
                loading = true;
                try { sceneBuilders[name](); }
                finally { loading = false; }
                foreach (Component c in components.ToArray())
                    if (c.go.activeInHierarchy) AwakeOne(c);
            }
        }

        internal static void LoadScene(string name)
        {
            // An unknown scene name throws an ArgumentException here, at the call. Unity instead
            // logs an error and keeps the current scene.
            if (!sceneBuilders.ContainsKey(name)) throw new ArgumentException("Scene '" + name + "' is not in the build");
            pendingScene = name;
        }

        internal static void AddRoot(GameObject go) { if (!go.isAsset && !roots.Contains(go)) roots.Add(go); }
        internal static void RemoveRoot(GameObject go) { roots.Remove(go); }

        internal static void Register(Component c)
        {
            c.order = nextOrder++;
            components.Add(c);
        }

        internal static void AwakeOne(Component c)
        {
            if (loading || !(c is MonoBehaviour mb) || mb.awoken || mb.destroyed) return;
            mb.awoken = true;
            Send(mb, "Awake");
        }

        internal static void AwakeTree(GameObject go)
        {
            if (loading || !go.activeInHierarchy) return;
            foreach (Component c in go.components.ToArray()) AwakeOne(c);
            foreach (Transform child in go.transform.children.ToArray()) AwakeTree(child.gameObject);
        }

        internal static MethodInfo FindMethod(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out MethodInfo found)) return found;
            MethodInfo m = null;
            for (Type t = type; t != null && m == null; t = t.BaseType)
                m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
            methods[(type, name)] = m;
            return m;
        }

        /// <summary>
        /// Calls a message such as "Update" on the most-derived class that declares it. An
        /// exception is printed and the frame goes on, as in Unity.
        /// </summary>
        static void Send(MonoBehaviour mb, string message)
        {
            MethodInfo m = FindMethod(mb.GetType(), message);
            if (m == null) return;
            // A Start declared to return IEnumerator is only called, which builds its iterator
            // without running any of its body. Unity starts such a Start as a coroutine.
            try { m.Invoke(mb, null); }
            catch (TargetInvocationException e) { LogException(e.InnerException); }
        }

        internal static void LogException(Exception e) { Output.WriteLine("exception: " + e); }

        internal static void Destroy(Object obj)
        {
            if (!ReferenceEquals(obj, null) && !toDestroy.Contains(obj)) toDestroy.Add(obj);
        }

        static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            if (obj is GameObject go)
            {
                foreach (Transform child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
                foreach (Component c in go.components.ToArray()) DestroyNow(c);
                Transform parent = go.transform.m_Parent;
                if (parent != null) parent.children.Remove(go.transform);
                RemoveRoot(go);
                go.destroyed = true;
            }
            else if (obj is Component c)
            {
                if (c is MonoBehaviour mb && mb.awoken) Send(mb, "OnDestroy");
                c.destroyed = true;
                components.Remove(c);
                routines.RemoveAll(r => r.owner == c);
            }
            else obj.destroyed = true;
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine r = new Coroutine { owner = owner, routine = routine };
            if (Advance(r)) routines.Add(r);
            return r;
        }

        static bool Advance(Coroutine r)
        {
            bool more;
            try { more = r.routine.MoveNext(); }
            catch (Exception e) { LogException(e); more = false; }
            if (!more) { routines.Remove(r); return false; }
            // Every yielded value except WaitForSeconds, such as null or a Coroutine from
            // StartCoroutine, resumes on the next frame. Unity waits until a yielded Coroutine has
            // finished.
            r.wakeTime = r.routine.Current is WaitForSeconds w ? Time.time + w.seconds : 0;
            r.wakeFrame = frame + 1;
            return true;
        }

        internal static void Invoke(MonoBehaviour owner, string method, float delay)
        {
            StartCoroutine(owner, Delayed(owner, method, delay));
        }

        static IEnumerator Delayed(MonoBehaviour owner, string method, float delay)
        {
            yield return new WaitForSeconds(delay);
            try { FindMethod(owner.GetType(), method).Invoke(owner, null); }
            catch (TargetInvocationException e) { LogException(e.InnerException); }
        }

        internal static Object LoadResource(string path)
        {
            return resources.TryGetValue(path, out Object o) ? o : null;
        }

        /// <summary>
        /// A deep copy named "name(Clone)". Fields that point inside the copied hierarchy point at
        /// the copies; listeners added at run time are not copied.
        /// </summary>
        internal static T Instantiate<T>(T original, Transform parent, bool worldSpace, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject source = original is Component oc ? oc.gameObject : original as GameObject;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            bool wasLoading = loading;
            loading = true;
            GameObject copy;
            try
            {
                copy = CloneTree(source, map);
                foreach (KeyValuePair<Object, Object> pair in map)
                    if (pair.Key is Component c && !(c is Transform)) CopyFields(c, (Component)pair.Value, map);
                copy.name = source.name + "(Clone)";
                Transform t = copy.transform;
                if (parent != null)
                {
                    RemoveRoot(copy);
                    t.m_Parent = parent;
                    parent.children.Add(t);
                }
                if (worldSpace) t.SetPositionAndRotation(position, rotation);
            }
            finally { loading = wasLoading; }
            AwakeTree(copy);
            return (T)(original is Component ? map[original] : copy);
        }

        static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
        {
            bool rect = source.transform is RectTransform;
            GameObject copy = rect ? new GameObject(source.name, typeof(RectTransform)) : new GameObject(source.name);
            map[source] = copy;
            map[source.transform] = copy.transform;
            copy.tag = source.tag;
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localRotation = source.transform.localRotation;
            copy.transform.localScale = source.transform.localScale;
            if (rect) ((RectTransform)copy.transform).sizeDelta = ((RectTransform)source.transform).sizeDelta;
            if (!source.activeSelf) copy.SetActive(false);
            foreach (Component c in source.components)
            {
                if (c is Transform || c.destroyed) continue;
                Component cc = (Component)Activator.CreateInstance(c.GetType(), true);
                copy.Attach(cc);
                map[c] = cc;
            }
            foreach (Transform child in source.transform.children)
            {
                if (child.destroyed) continue;
                GameObject cc = CloneTree(child.gameObject, map);
                RemoveRoot(cc);
                cc.transform.m_Parent = copy.transform;
                copy.transform.children.Add(cc.transform);
            }
            return copy;
        }

        /// <summary>
        /// Copies what Unity serializes: for the game's scripts their public and [SerializeField]
        /// fields, for the engine's own components all their state.
        /// </summary>
        static void CopyFields(Component source, Component copy, Dictionary<Object, Object> map)
        {
            if (source is Behaviour b) ((Behaviour)copy).enabled = b.enabled;
            for (Type t = source.GetType(); t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
            {
                bool engineType = t.Namespace != null && (t.Namespace.StartsWith("UnityEngine") || t.Namespace.StartsWith("DG.") || t.Namespace.StartsWith("EZCameraShake"));
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsDefined(typeof(NonSerializedAttribute), false) || typeof(Delegate).IsAssignableFrom(f.FieldType)) continue;
                    // Public readonly fields of the game's scripts pass this test and are copied.
                    // Unity does not serialize readonly fields, so its clone keeps the value the
                    // copy's own initializer set.
                    if (!engineType && !f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
                    f.SetValue(copy, CopyValue(f.GetValue(source), map));
                }
            }
        }

        static object CopyValue(object value, Dictionary<Object, Object> map)
        {
            switch (value)
            {
                case null:
                    return null;
                case Object o:
                    return map.TryGetValue(o, out Object mapped) ? mapped : o;
                case Events.UnityEventBase e:
                    return Activator.CreateInstance(e.GetType());
                case Array a:
                    Array arr = (Array)a.Clone();
                    for (int i = 0; i < arr.Length; i++) arr.SetValue(CopyValue(a.GetValue(i), map), i);
                    return arr;
                case IList list when value.GetType().IsGenericType:
                    IList copy = (IList)Activator.CreateInstance(value.GetType());
                    foreach (object item in list) copy.Add(CopyValue(item, map));
                    return copy;
                // Any other reference, such as an instance of a plain [Serializable] class, is
                // returned as is, so the clone shares it with the original. In Unity the clone
                // gets its own serialized copy.
                default:
                    return value;
            }
        }
    }

    public sealed class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
    }

    public static class Screen
    {
        /// <summary>
        /// The size is fixed at 480 by 854 here. Unity reports the current screen or window size in
        /// pixels.
        /// </summary>
        public static int width { get { return 480; } }
        public static int height { get { return 854; } }
    }

    public static class Application
    {
        /// <summary>
        /// The value is only stored: Step always advances 1/60 s whatever is set. It starts at 0,
        /// where Unity's default is -1.
        /// </summary>
        public static int targetFrameRate { get; set; }
    }

    public static class Debug
    {
        public static void Log(object message) { Engine.Output.WriteLine("log: " + message); }
        public static void LogError(object message) { Engine.Output.WriteLine("error: " + message); }
    }

    public static class Resources
    {
        public static Object Load(string path) { return Engine.LoadResource(path); }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }

        /// <summary>
        /// Different for each load, even of the same scene.
        /// </summary>
        public int handle { get; internal set; }
    }

    public static class SceneManager
    {
        /// <summary>
        /// Loads at the end of the frame: every object not kept by DontDestroyOnLoad is destroyed
        /// and the named scene is built.
        /// </summary>
        public static void LoadScene(string sceneName) { Engine.LoadScene(sceneName); }
        public static Scene GetActiveScene() { return new Scene { name = Engine.activeScene, handle = Engine.sceneHandle }; }
    }
}

// Stand-in for the Unity engine (UnityEngine): the player loop. It keeps the live objects, wakes
// them, runs Start, Update, coroutines and invokes each frame, destroys at the end of the frame
// and loads levels from the builders the host registered.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal sealed class InvokeEntry
    {
        internal MonoBehaviour owner;
        internal string methodName;
        internal double time;
        internal float repeatRate;
    }

    internal static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<InvokeEntry> invokes = new List<InvokeEntry>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        internal static readonly Dictionary<string, Action> levels = new Dictionary<string, Action>();
        internal static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
        private static readonly Dictionary<string, MethodInfo> methodCache = new Dictionary<string, MethodInfo>();

        internal static bool building;
        internal static bool buildingPrefab;
        private static List<GameObject> built = new List<GameObject>();

        internal static string pendingLevel;
        internal static AsyncOperation pendingAsync;
        internal static int frameCount;
        internal static double now;

        internal static void Register(GameObject go)
        {
            if (buildingPrefab)
            {
                return;
            }
            go.live = true;
            objects.Add(go);
            if (building)
            {
                built.Add(go);
            }
        }

        internal static void Added(Component component)
        {
            Behaviour behaviour = component as Behaviour;
            if (behaviour != null && component.owner.live && !building && component.owner.activeInHierarchy)
            {
                Wake(behaviour);
            }
        }

        private static void Wake(Behaviour b)
        {
            if (!b.awoken)
            {
                b.awoken = true;
                Call(b, "Awake");
            }
            EnableIfReady(b);
        }

        internal static void EnableIfReady(Behaviour b)
        {
            if (b.awoken && b.enabled && !b.onEnableCalled && !building && !b.IsDestroyed && b.owner.live && b.owner.activeInHierarchy)
            {
                b.onEnableCalled = true;
                Call(b, "OnEnable");
            }
        }

        private static void WakeObject(GameObject go)
        {
            foreach (Component c in go.components.ToArray())
            {
                Behaviour b = c as Behaviour;
                if (b != null && !b.IsDestroyed && go.activeInHierarchy)
                {
                    Wake(b);
                }
            }
        }

        internal static List<GameObject> Subtree(GameObject root)
        {
            List<GameObject> list = new List<GameObject>();
            AddSubtree(root, list);
            return list;
        }

        private static void AddSubtree(GameObject go, List<GameObject> list)
        {
            list.Add(go);
            foreach (Transform child in go.transform.children.ToArray())
            {
                AddSubtree(child.gameObject, list);
            }
        }

        internal static void Activate(GameObject root)
        {
            if (!root.live || building)
            {
                return;
            }
            foreach (GameObject go in Subtree(root))
            {
                if (go.activeInHierarchy && !go.destroyed)
                {
                    WakeObject(go);
                }
            }
        }

        /// <summary>
        /// OnDisable for each enabled behaviour below, and their coroutines and invokes stop.
        /// </summary>
        internal static void Deactivate(GameObject root)
        {
            if (!root.live)
            {
                return;
            }
            List<GameObject> subtree = Subtree(root);
            foreach (GameObject go in subtree)
            {
                if (go.activeInHierarchy)
                {
                    continue;
                }
                foreach (Component c in go.components.ToArray())
                {
                    Behaviour b = c as Behaviour;
                    if (b != null && b.onEnableCalled)
                    {
                        b.onEnableCalled = false;
                        Call(b, "OnDisable");
                    }
                }
                StopAllOf(go);
            }
        }

        private static void StopAllOf(GameObject go)
        {
            foreach (Coroutine c in coroutines.ToArray())
            {
                if (c.owner.owner == go)
                {
                    Stop(c);
                }
            }
            invokes.RemoveAll(i => i.owner.owner == go);
        }

        internal static void QueueDestroy(Object obj)
        {
            if (!destroyQueue.Contains(obj))
            {
                destroyQueue.Add(obj);
            }
        }

        private static void ProcessDestroyQueue()
        {
            while (destroyQueue.Count > 0)
            {
                Object obj = destroyQueue[0];
                destroyQueue.RemoveAt(0);
                if (obj is GameObject)
                {
                    DestroyNow((GameObject)obj);
                }
                else if (obj is Component)
                {
                    DestroyComponentNow((Component)obj);
                }
            }
        }

        internal static void DestroyNow(GameObject root)
        {
            if (root.destroyed)
            {
                return;
            }
            List<GameObject> subtree = Subtree(root);
            foreach (GameObject go in subtree)
            {
                foreach (Component c in go.components.ToArray())
                {
                    Behaviour b = c as Behaviour;
                    if (b != null && b.onEnableCalled)
                    {
                        b.onEnableCalled = false;
                        Call(b, "OnDisable");
                    }
                }
            }
            foreach (GameObject go in subtree)
            {
                foreach (Component c in go.components.ToArray())
                {
                    Behaviour b = c as Behaviour;
                    if (b != null && b.awoken)
                    {
                        Call(b, "OnDestroy");
                    }
                }
            }
            Transform parent = root.transform.parentTransform;
            if (parent != null)
            {
                parent.children.Remove(root.transform);
            }
            foreach (GameObject go in subtree)
            {
                StopAllOf(go);
                go.destroyed = true;
                foreach (Component c in go.components)
                {
                    c.destroyed = true;
                }
                objects.Remove(go);
            }
        }

        private static void DestroyComponentNow(Component c)
        {
            if (c.IsDestroyed)
            {
                return;
            }
            Behaviour b = c as Behaviour;
            if (b != null && b.onEnableCalled)
            {
                b.onEnableCalled = false;
                Call(b, "OnDisable");
            }
            if (b != null && b.awoken)
            {
                Call(b, "OnDestroy");
            }
            coroutines.RemoveAll(co => co.owner == c);
            invokes.RemoveAll(i => i.owner == c);
            c.destroyed = true;
            c.owner.components.Remove(c);
        }

        /// <summary>
        /// A method of that name at any access level, declared by the script or a base class
        /// below MonoBehaviour; with several, the one with fewer parameters.
        /// </summary>
        internal static MethodInfo FindMethod(Type type, string name)
        {
            string key = type.FullName + "::" + name;
            MethodInfo found;
            if (methodCache.TryGetValue(key, out found))
            {
                return found;
            }
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour); t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                {
                    if (m.Name == name && !m.IsGenericMethodDefinition && m.GetParameters().Length <= 1
                        && (found == null || m.GetParameters().Length < found.GetParameters().Length))
                    {
                        found = m;
                    }
                }
                if (found != null)
                {
                    break;
                }
            }
            methodCache[key] = found;
            return found;
        }

        internal static object Call(Behaviour b, string name)
        {
            MethodInfo method = FindMethod(b.GetType(), name);
            if (method == null || method.GetParameters().Length != 0)
            {
                return null;
            }
            return Invoke(b, method, new object[0]);
        }

        /// <summary>
        /// As in Unity, an exception in a script is logged and the frame goes on.
        /// </summary>
        internal static object Invoke(object target, MethodInfo method, object[] args)
        {
            try
            {
                return method.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                Report(e.InnerException ?? e, method.DeclaringType.Name + "." + method.Name);
                return null;
            }
        }

        private static void Report(Exception e, string where)
        {
            Console.WriteLine("Exception in " + where + ": " + e.GetType().Name + ": " + e.Message);
            Console.Error.WriteLine(e);
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.Log("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                return null;
            }
            Coroutine co = new Coroutine();
            co.owner = owner;
            co.routine = routine;
            co.methodName = methodName;
            coroutines.Add(co);
            Step(co);
            return co;
        }

        private static void Step(Coroutine co)
        {
            co.lastFrame = frameCount;
            bool more;
            try
            {
                more = co.routine.MoveNext();
            }
            catch (Exception e)
            {
                Report(e, co.owner.GetType().Name + " coroutine");
                more = false;
            }
            if (!more)
            {
                Stop(co);
                return;
            }
            object current = co.routine.Current;
            if (current is IEnumerator)
            {
                current = StartCoroutine(co.owner, (IEnumerator)current, null);
            }
            co.waitingFor = current;
        }

        internal static void Stop(Coroutine co)
        {
            co.done = true;
            coroutines.Remove(co);
        }

        private static bool Ready(object waitingFor)
        {
            if (waitingFor is Coroutine)
            {
                return ((Coroutine)waitingFor).done;
            }
            if (waitingFor is AsyncOperation)
            {
                return ((AsyncOperation)waitingFor).isDone;
            }
            if (waitingFor is WWW)
            {
                return ((WWW)waitingFor).isDone;
            }
            // Anything else yielded resumes the coroutine on the next frame, WaitForSeconds and
            // WaitForEndOfFrame included; Unity waits out WaitForSeconds and resumes
            // WaitForEndOfFrame at the end of the same frame.
            return true;
        }

        internal static void AddInvoke(MonoBehaviour owner, string methodName, float delay, float repeatRate)
        {
            InvokeEntry entry = new InvokeEntry();
            entry.owner = owner;
            entry.methodName = methodName;
            entry.time = now + delay;
            entry.repeatRate = repeatRate;
            invokes.Add(entry);
        }

        private static bool Runs(Behaviour b)
        {
            return !b.IsDestroyed && b.enabled && b.owner.activeInHierarchy;
        }

        internal static void Frame()
        {
            frameCount++;
            now += Time.deltaTime;
            Input.BeginFrame();

            List<GameObject> snapshot = new List<GameObject>(objects);
            foreach (GameObject go in snapshot)
            {
                foreach (Component c in go.components.ToArray())
                {
                    MonoBehaviour mb = c as MonoBehaviour;
                    if (mb != null && mb.awoken && !mb.started && Runs(mb))
                    {
                        mb.started = true;
                        IEnumerator routine = Call(mb, "Start") as IEnumerator;
                        if (routine != null)
                        {
                            StartCoroutine(mb, routine, "Start");
                        }
                    }
                }
            }
            foreach (GameObject go in snapshot)
            {
                foreach (Component c in go.components.ToArray())
                {
                    MonoBehaviour mb = c as MonoBehaviour;
                    if (mb != null && mb.started && Runs(mb))
                    {
                        Call(mb, "Update");
                    }
                }
            }

            foreach (Coroutine co in coroutines.ToArray())
            {
                if (co.done)
                {
                    continue;
                }
                if (co.owner.IsDestroyed || !co.owner.gameObject.activeInHierarchy)
                {
                    Stop(co);
                    continue;
                }
                if (co.lastFrame != frameCount && Ready(co.waitingFor))
                {
                    Step(co);
                }
            }

            foreach (InvokeEntry entry in invokes.ToArray())
            {
                if (!invokes.Contains(entry) || entry.time > now + 1e-4)
                {
                    continue;
                }
                if (entry.repeatRate > 0)
                {
                    entry.time += entry.repeatRate;
                }
                else
                {
                    invokes.Remove(entry);
                }
                MethodInfo method = FindMethod(entry.owner.GetType(), entry.methodName);
                if (method != null && !entry.owner.IsDestroyed && entry.owner.gameObject.activeInHierarchy)
                {
                    Invoke(entry.owner, method, new object[method.GetParameters().Length]);
                }
            }

            AsyncOperation op = pendingAsync;
            if (op != null)
            {
                // This progress does not track any real loading, unlike Unity's. It rises 0.3 a
                // frame and stops at 0.9. An operation started earlier in this frame reads 0.3,
                // 0.6 and then 0.9, so with allowSceneActivation true its level loads at the end
                // of the third frame.
                op.progress = Math.Min(0.9f, op.progress + 0.3f);
            }

            ProcessDestroyQueue();

            if (pendingLevel != null)
            {
                string level = pendingLevel;
                pendingLevel = null;
                LoadNow(level);
            }
            else if (op != null && op == pendingAsync && op.allowSceneActivation && op.progress >= 0.9f)
            {
                // Only the operation still held in pendingAsync is finished. An earlier
                // LoadLevelAsync that a later call replaced never loads and never sets isDone, so
                // a coroutine yielding it never resumes; Unity completes each request.
                pendingAsync = null;
                LoadNow(op.levelName);
                op.progress = 1f;
                op.isDone = true;
            }
            Input.EndFrame();
        }

        /// <summary>
        /// Destroys every root object not kept by DontDestroyOnLoad, then builds the level.
        /// </summary>
        internal static void LoadNow(string level)
        {
            foreach (GameObject go in objects.ToArray())
            {
                if (!go.destroyed && go.transform.parentTransform == null && !go.keepOnLoad)
                {
                    DestroyNow(go);
                }
            }
            destroyQueue.RemoveAll(o => !o);
            Action build;
            if (!levels.TryGetValue(level, out build))
            {
                Debug.Log("Level loaded: " + level + " (empty level)");
                return;
            }
            building = true;
            built = new List<GameObject>();
            try
            {
                build();
            }
            finally
            {
                building = false;
            }
            foreach (GameObject go in built)
            {
                if (go.live && !go.destroyed && go.activeInHierarchy)
                {
                    WakeObject(go);
                }
            }
            Debug.Log("Level loaded: " + level);
        }

        /// <summary>
        /// Copies a hierarchy with its components; references into it point at the copies.
        /// </summary>
        internal static GameObject Clone(GameObject original, Dictionary<Object, Object> map)
        {
            if (map == null)
            {
                map = new Dictionary<Object, Object>();
            }
            GameObject root = CloneObject(original, null, map);
            foreach (KeyValuePair<Object, Object> pair in map)
            {
                if (pair.Key is Component)
                {
                    CopyFields(pair.Key, pair.Value, map);
                }
            }
            root.name = original.name + "(Clone)";
            Activate(root);
            return root;
        }

        private static GameObject CloneObject(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject go = new GameObject(source.name);
            map[source] = go;
            go.layer = source.layer;
            go.active = source.active;
            if (source.transform is RectTransform)
            {
                go.AddComponent<RectTransform>();
            }
            map[source.transform] = go.transform;
            if (parent != null)
            {
                go.transform.parentTransform = parent;
                parent.children.Add(go.transform);
            }
            for (int i = 1; i < source.components.Count; i++)
            {
                Component original = source.components[i];
                Component copy = (Component)Activator.CreateInstance(original.GetType(), true);
                copy.owner = go;
                if (copy is Behaviour)
                {
                    ((Behaviour)copy).enabledState = ((Behaviour)original).enabledState;
                }
                go.components.Add(copy);
                map[original] = copy;
            }
            foreach (Transform child in source.transform.children)
            {
                CloneObject(child.gameObject, go.transform, map);
            }
            return go;
        }

        /// <summary>
        /// Copies what Unity serializes: all the state of the engine's own components, and the
        /// public and [SerializeField] fields of scripts, but no events.
        /// </summary>
        private static void CopyFields(Object source, Object target, Dictionary<Object, Object> map)
        {
            for (Type t = source.GetType(); t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                bool engineType = t.Namespace != null && t.Namespace.StartsWith("UnityEngine");
                foreach (FieldInfo f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                {
                    bool serialized = engineType || f.IsPublic || Array.Exists(f.GetCustomAttributes(true), a => a.GetType().Name == "SerializeField");
                    if (!serialized || f.IsNotSerialized || f.IsInitOnly || typeof(Delegate).IsAssignableFrom(f.FieldType))
                    {
                        continue;
                    }
                    // Values that are not Unity objects are copied by reference. A List, an array
                    // of non-Object elements or a [Serializable] class field is therefore shared
                    // between the original and the clone, while Unity's Instantiate gives the
                    // clone its own copy.
                    f.SetValue(target, Remap(f.GetValue(source), map));
                }
            }
        }

        private static object Remap(object value, Dictionary<Object, Object> map)
        {
            Object obj = value as Object;
            Object mapped;
            if (!ReferenceEquals(obj, null) && map.TryGetValue(obj, out mapped))
            {
                return mapped;
            }
            Array array = value as Array;
            if (array != null && typeof(Object).IsAssignableFrom(array.GetType().GetElementType()))
            {
                Array copy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++)
                {
                    copy.SetValue(Remap(array.GetValue(i), map), i);
                }
                return copy;
            }
            return value;
        }
    }

    public static class Time
    {
        /// <summary>
        /// Frames are fixed at 1/30 s of game time.
        /// </summary>
        public static float deltaTime
        {
            get { return 1f / 30f; }
        }

        public static float time
        {
            get { return (float)Engine.now; }
        }
    }

    public class AsyncOperation
    {
        internal string levelName;

        public bool isDone { get; internal set; }
        public float progress { get; internal set; }
        public bool allowSceneActivation { get; set; }

        internal AsyncOperation(string levelName)
        {
            this.levelName = levelName;
            allowSceneActivation = true;
        }
    }
}

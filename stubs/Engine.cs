// Stand-in for the Unity engine's player loop, as the host example drives it: a virtual game clock
// advanced in fixed frames, the lifecycle messages, coroutines, Invoke, Instantiate and Destroy,
// scene loading and the assets that Resources.Load serves. Nothing is rendered.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>Game time of one frame, in seconds.</summary>
        public static float DeltaTime = 1f / 30f;
        public static double Time { get; private set; }
        public static long Frame { get; private set; }

        /// <summary>The host serves the asset for a Resources.Load path, null when there is none.</summary>
        public static Func<string, Object> Assets;
        /// <summary>The host builds the named scene's objects (under one inactive root, then woken).</summary>
        public static Action<string> SceneBuilder;
        public static string ActiveScene { get; private set; } = "";

        /// <summary>Every printed line (Debug.Log and the stand-ins' notices) and every exception caught.</summary>
        public static readonly List<string> Output = new List<string>();
        public static readonly List<string> Errors = new List<string>();
        public static bool Echo = true;

        internal static readonly List<GameObject> roots = new List<GameObject>();
        public static IReadOnlyList<GameObject> Roots { get { return roots; } }

        static readonly List<MonoBehaviour> startQueue = new List<MonoBehaviour>();
        static readonly List<(MonoBehaviour mb, Action update)> updaters = new List<(MonoBehaviour, Action)>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<(MonoBehaviour mb, string method, double due)> invokes = new List<(MonoBehaviour, string, double)>();
        static readonly List<Object> destroyQueue = new List<Object>();
        static readonly List<AsyncOperation> asyncLoads = new List<AsyncOperation>();
        static string pendingScene;
        static AsyncOperation pendingOperation;

        public static void Print(string line)
        {
            Output.Add(line);
            if (Echo) Console.WriteLine(line);
        }

        public static void Report(Exception e)
        {
            while (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
            Errors.Add(e.ToString());
            string where = e.StackTrace == null ? "" : " " + e.StackTrace.Split('\n')[0].Trim();
            Print("Exception: " + e.GetType().Name + ": " + e.Message + where);
        }

        /// <summary>Takes a host-built object out of the scene as a prefab asset: it never wakes.</summary>
        public static GameObject MakeAsset(GameObject go)
        {
            roots.Remove(go);
            go.isAsset = true;
            return go;
        }

        /// <summary>Empties the scene, the queues, the clock, the prefs and the accounts (tests start here).</summary>
        public static void Reset()
        {
            // Reset marks every object destroyed without sending OnDisable or OnDestroy to any
            // behaviour.
            foreach (GameObject root in roots.ToArray()) MarkDestroyed(root);
            roots.Clear(); startQueue.Clear(); updaters.Clear(); coroutines.Clear(); invokes.Clear();
            destroyQueue.Clear(); asyncLoads.Clear();
            pendingScene = null; pendingOperation = null;
            iTween.Clear();
            Time = 0; Frame = 0; ActiveScene = "";
            Output.Clear(); Errors.Clear();
            PlayerPrefs.FilePath = null; PlayerPrefs.DeleteAll();
            TouchScreenKeyboard.Close();
            SignInService.FilePath = null; SignInService.Reset();
        }

        // ---- frame loop ----

        public static void Run(float seconds)
        {
            long frames = (long)Math.Ceiling(seconds / DeltaTime - 1e-6);
            for (long i = 0; i < frames; i++) Step();
        }

        public static void Step()
        {
            Frame++;
            Time += DeltaTime;

            MonoBehaviour[] starts = startQueue.ToArray();
            startQueue.Clear();
            foreach (MonoBehaviour mb in starts)
            {
                mb.startQueued = false;
                if (mb.destroyed || mb.started || !mb.onEnabled || !mb.owner.activeInHierarchy) continue;
                mb.started = true;
                Call(mb, "Start", null, false);
                MethodInfo update = FindMethod(mb.GetType(), "Update", null);
                // Only a parameterless Update is driven each frame. Unlike Unity, nothing in this
                // loop ever calls LateUpdate or FixedUpdate.
                if (update != null && update.GetParameters().Length == 0) updaters.Add((mb, (Action)Delegate.CreateDelegate(typeof(Action), mb, update)));
            }

            updaters.RemoveAll(u => u.mb.destroyed);
            foreach (var u in updaters.ToArray())
            {
                if (u.mb.destroyed || !u.mb.enabledFlag || !u.mb.owner.activeInHierarchy) continue;
                try { u.update(); } catch (Exception e) { Report(e); }
            }
            iTween.Tick(Time);

            foreach (AsyncOperation op in asyncLoads.ToArray())
            {
                // Unlike Unity, where progress follows the actual load, progress here rises a
                // fixed 0.3 per frame. It goes 0 to 0.3, 0.6 and 0.9 in three frames, and the
                // scene can switch on the frame after that once allowSceneActivation is set.
                if (op.progress < 0.9f) op.progress = Math.Min(0.9f, op.progress + 0.3f);
                else if (op.allowSceneActivation && pendingOperation == null)
                {
                    asyncLoads.Remove(op);
                    pendingOperation = op;
                    pendingScene = op.scene;
                }
            }

            foreach (Coroutine c in coroutines.ToArray())
            {
                if (c.done) continue;
                if (c.owner.destroyed) { c.done = true; continue; }
                if (Frame >= c.resumeFrame && Time + 1e-6 >= c.resumeTime) Advance(c);
            }
            coroutines.RemoveAll(c => c.done);

            foreach (var inv in invokes.ToArray())
            {
                if (Time + 1e-6 < inv.due) continue;
                invokes.Remove(inv);
                if (!inv.mb.destroyed && inv.mb.owner.activeInHierarchy) Call(inv.mb, inv.method, null, false);
            }

            Object[] doomed = destroyQueue.ToArray();
            destroyQueue.Clear();
            foreach (Object o in doomed) DestroyNow(o);

            if (pendingScene != null) LoadNow();
        }

        // ---- scenes ----

        internal static void RequestScene(string name) { pendingScene = name; }

        internal static AsyncOperation RequestSceneAsync(string name)
        {
            AsyncOperation op = new AsyncOperation { scene = name };
            asyncLoads.Add(op);
            return op;
        }

        static void LoadNow()
        {
            string name = pendingScene;
            pendingScene = null;
            // Every root in the list is destroyed immediately, without the DontDestroyOnLoad check
            // that Unity makes here.
            foreach (GameObject root in roots.ToArray()) DestroyNow(root);
            destroyQueue.Clear();
            ActiveScene = name;
            if (pendingOperation != null)
            {
                pendingOperation.progress = 1f;
                pendingOperation.isDone = true;
                pendingOperation = null;
            }
            if (SceneBuilder != null)
            {
                try { SceneBuilder(name); } catch (Exception e) { Report(e); }
            }
        }

        // ---- lifecycle ----

        internal static void ActiveChanged(GameObject go, bool was)
        {
            bool now = go.activeInHierarchy;
            if (!was && now) ActivateTree(go);
            else if (was && !now) DeactivateTree(go);
        }

        static void ActivateTree(GameObject go)
        {
            foreach (Component c in go.components.ToArray())
                if (c is MonoBehaviour mb && !mb.destroyed && go.activeInHierarchy) Wake(mb);
            foreach (Transform t in go.transform.children.ToArray())
                if (t.owner.activeFlag && go.activeInHierarchy) ActivateTree(t.owner);
        }

        static void DeactivateTree(GameObject go)
        {
            foreach (Component c in go.components.ToArray())
            {
                if (!(c is MonoBehaviour mb) || mb.destroyed) continue;
                Disable(mb);
                StopCoroutines(mb);
                invokes.RemoveAll(i => i.mb == mb);
            }
            foreach (Transform t in go.transform.children.ToArray())
                if (t.owner.activeFlag) DeactivateTree(t.owner);
        }

        internal static void Wake(MonoBehaviour mb)
        {
            if (!mb.awoken)
            {
                mb.awoken = true;
                Call(mb, "Awake", null, false);
            }
            if (mb.enabledFlag && !mb.destroyed && mb.owner.activeInHierarchy) Enable(mb);
        }

        internal static void Enable(MonoBehaviour mb)
        {
            if (mb.onEnabled) return;
            mb.onEnabled = true;
            Call(mb, "OnEnable", null, false);
            if (!mb.started && !mb.startQueued)
            {
                mb.startQueued = true;
                startQueue.Add(mb);
            }
        }

        internal static void Disable(MonoBehaviour mb)
        {
            if (!mb.onEnabled) return;
            mb.onEnabled = false;
            Call(mb, "OnDisable", null, false);
        }

        internal static void Reparent(Transform t, Transform parent, bool keepWorld)
        {
            GameObject go = t.owner;
            bool was = go.activeInHierarchy;
            Vector3 world = t.position;
            if (t.parentT != null) t.parentT.children.Remove(t); else roots.Remove(go);
            t.parentT = parent;
            if (parent != null) parent.children.Add(t); else roots.Add(go);
            if (keepWorld) t.position = world;
            ActiveChanged(go, was);
        }

        // ---- destroy ----

        internal static void QueueDestroy(Object obj)
        {
            if (obj) destroyQueue.Add(obj);
        }

        /// <summary>
        /// Destroying here calls OnDisable and stops coroutines, but unlike Unity it never sends
        /// OnDestroy. A Transform passed in is silently ignored, where Unity logs an error instead.
        /// </summary>
        static void DestroyNow(Object obj)
        {
            if (!obj) return;
            if (obj is GameObject go)
            {
                if (go.activeInHierarchy) DeactivateTree(go);
                if (go.transform.parentT != null) go.transform.parentT.children.Remove(go.transform);
                else roots.Remove(go);
                MarkDestroyed(go);
            }
            else if (obj is Component c && !(c is Transform))
            {
                if (c is MonoBehaviour mb && c.owner.activeInHierarchy) { Disable(mb); StopCoroutines(mb); }
                c.owner.components.Remove(c);
                c.destroyed = true;
            }
            else if (!(obj is Component)) obj.destroyed = true;
        }

        static void MarkDestroyed(GameObject go)
        {
            go.destroyed = true;
            foreach (Component c in go.components) c.destroyed = true;
            foreach (Transform t in go.transform.children) MarkDestroyed(t.owner);
        }

        // ---- coroutines and invokes ----

        internal static Coroutine StartCoroutine(MonoBehaviour mb, IEnumerator routine)
        {
            if (routine == null) return null;
            if (!mb.owner.activeInHierarchy)
            {
                Report(new UnityException("Coroutine couldn't be started because the game object '" + mb.name + "' is inactive!"));
                return null;
            }
            Coroutine c = new Coroutine { owner = mb, routine = routine };
            coroutines.Add(c);
            Advance(c);
            return c;
        }

        static void Advance(Coroutine c)
        {
            bool more;
            try { more = c.routine.MoveNext(); }
            catch (Exception e) { Report(e); c.done = true; return; }
            if (!more || c.owner.destroyed) { c.done = true; return; }
            c.resumeFrame = Frame + 1;
            // Only WaitForSeconds delays a coroutine past the next frame. Unity makes a yielded
            // Coroutine or AsyncOperation wait until it finishes, but here that value, like
            // WaitForEndOfFrame or null, resumes on the next frame.
            c.resumeTime = c.routine.Current is WaitForSeconds w ? Time + w.seconds : 0;
        }

        internal static void StopCoroutines(MonoBehaviour mb)
        {
            foreach (Coroutine c in coroutines)
                if (c.owner == (object)mb) c.done = true;
        }

        internal static void AddInvoke(MonoBehaviour mb, string method, float delay)
        {
            invokes.Add((mb, method, Time + delay));
        }

        // ---- messages ----

        static readonly Dictionary<(Type, string), MethodInfo[]> methodCache = new Dictionary<(Type, string), MethodInfo[]>();

        static MethodInfo[] Methods(Type type, string name)
        {
            if (methodCache.TryGetValue((type, name), out MethodInfo[] found)) return found;
            List<MethodInfo> list = new List<MethodInfo>();
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (m.Name == name && m.GetParameters().Length <= 1) list.Add(m);
            return methodCache[(type, name)] = list.ToArray();
        }

        static MethodInfo FindMethod(Type type, string name, object value)
        {
            MethodInfo fallback = null;
            foreach (MethodInfo m in Methods(type, name))
            {
                ParameterInfo[] ps = m.GetParameters();
                if (value == null ? ps.Length == 0 : ps.Length == 1 && ps[0].ParameterType.IsInstanceOfType(value)) return m;
                if (value != null ? ps.Length == 0 : !ps[0].ParameterType.IsValueType) fallback = fallback ?? m;
            }
            return fallback;
        }

        /// <summary>Calls a method found by name (any access) with 0 or 1 argument; exceptions are reported.</summary>
        internal static object Call(MonoBehaviour mb, string name, object value, bool message)
        {
            MethodInfo m = FindMethod(mb.GetType(), name, value);
            if (m == null) return null;
            try { return m.Invoke(mb, m.GetParameters().Length == 0 ? null : new[] { value }); }
            catch (Exception e) { Report(e); return null; }
        }

        // ---- Instantiate ----

        internal static T Clone<T>(T original, Transform parent) where T : Object
        {
            if (!original) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            GameObject copy = CopyTree(source, map);
            copy.name = source.name + "(Clone)";
            foreach (KeyValuePair<Object, Object> pair in map)
                if (pair.Key is Component from && !(from is Transform)) CopyFields(from, (Component)pair.Value, map);
            if (parent != null)
            {
                Reparent(copy.transform, parent, false);
                copy.transform.localPosition = source.transform.localPosition;
            }
            else copy.transform.localPosition = source.transform.position;
            copy.SetActive(source.activeFlag);
            return (T)map[original];
        }

        // Every copy starts inactive, so nothing wakes before the whole hierarchy is wired.
        static GameObject CopyTree(GameObject source, Dictionary<Object, Object> map)
        {
            GameObject go = new GameObject(source.name);
            go.activeFlag = false;
            map[source] = go;
            map[source.transform] = go.transform;
            go.transform.localPosition = source.transform.localPosition;
            go.transform.localScale = source.transform.localScale;
            go.transform.localRotation = source.transform.localRotation;
            foreach (Component c in source.components)
            {
                if (c is Transform) continue;
                Component copy = (Component)Activator.CreateInstance(c.GetType());
                go.Attach(copy);
                map[c] = copy;
            }
            foreach (Transform child in source.transform.children)
            {
                GameObject childCopy = CopyTree(child.owner, map);
                Reparent(childCopy.transform, go.transform, false);
                childCopy.activeFlag = child.owner.activeFlag;
            }
            return go;
        }

        static readonly Dictionary<Type, FieldInfo[]> fieldCache = new Dictionary<Type, FieldInfo[]>();

        // The game's public (serialized) fields, and the stand-in components' own data.
        static FieldInfo[] CopiedFields(Type type)
        {
            if (fieldCache.TryGetValue(type, out FieldInfo[] found)) return found;
            List<FieldInfo> list = new List<FieldInfo>();
            for (Type t = type; t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!f.IsInitOnly && (f.IsPublic || t.Assembly == typeof(Engine).Assembly)) list.Add(f);
            return fieldCache[type] = list.ToArray();
        }

        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            if (from is Behaviour b) ((Behaviour)to).enabledFlag = b.enabledFlag;
            foreach (FieldInfo f in CopiedFields(from.GetType()))
                f.SetValue(to, MapValue(f.GetValue(from), map));
        }

        // References inside the cloned hierarchy point at their clones; lists and arrays are new.
        static object MapValue(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o) return map.TryGetValue(o, out Object mapped) ? mapped : o;
            if (value is Array array)
            {
                Array copy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++) copy.SetValue(MapValue(array.GetValue(i), map), i);
                return copy;
            }
            if (value is IList list && value.GetType().IsGenericType)
            {
                IList copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in list) copy.Add(MapValue(item, map));
                return copy;
            }
            // Unity would serialize a [Serializable] class field into a separate copy. Here any
            // reference other than an Object, an array or a generic list stays shared between the
            // original and the clone.
            return value;
        }
    }
}

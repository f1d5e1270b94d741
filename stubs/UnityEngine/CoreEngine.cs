// Stands in for the Unity player loop: lifecycle messages, frames, coroutines, invokes, destroy, Instantiate, scenes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Component> components = new List<Component>();
        internal static bool buildingAsset;
        private static readonly List<Coroutine> coroutines = new List<Coroutine>();
        private static readonly List<Invocation> invokes = new List<Invocation>();
        private static readonly List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
        private static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        private static readonly List<string> sceneOrder = new List<string>();
        private static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        private static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();
        private static string pendingScene;
        private static AsyncOperation pendingOp;
        private static float fixedAccum;
        internal static readonly HashSet<KeyCode> keysHeld = new HashSet<KeyCode>();
        internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        internal static readonly HashSet<KeyCode> keysUp = new HashSet<KeyCode>();
        private static readonly HashSet<KeyCode> keysPressed = new HashSet<KeyCode>();

        /// <summary>Set by Application.Quit (cleared by CancelQuit and Reset); the host ends when it sees it.</summary>
        public static bool QuitRequested { get; set; }

        /// <summary>Number of touches Input.touchCount reports.</summary>
        public static int TouchCount { get; set; }

        /// <summary>The scene builder for Application.LoadLevel(name): it creates the scene's root objects.</summary>
        public static void RegisterScene(string name, Action build)
        {
            if (!scenes.ContainsKey(name))
            {
                sceneOrder.Add(name);
            }
            scenes[name] = build;
        }

        /// <summary>Holds the key down during the next Step (GetKeyDown, GetKey); GetKeyUp follows in the Step after.</summary>
        public static void PressKey(KeyCode key)
        {
            keysPressed.Add(key);
        }

        /// <summary>Loads a scene now: destroys what is not DontDestroyOnLoad, then runs its builder.</summary>
        public static void LoadScene(string name)
        {
            Action build;
            if (!scenes.TryGetValue(name, out build))
            {
                Debug.LogError("Level '" + name + "' couldn't be loaded (no builder registered)");
                return;
            }
            foreach (GameObject g in objects.ToArray())
            {
                if (!g.destroyed && !g.isAsset && !g.keepOnLoad && g.transform.parent == null)
                {
                    DestroyNow(g);
                }
            }
            Application.level = name;
            Application.levelIndex = sceneOrder.IndexOf(name);
            try
            {
                build();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
        }

        internal static AsyncOperation RequestLoad(string name)
        {
            pendingScene = name;
            pendingOp = new AsyncOperation();
            return pendingOp;
        }

        internal static string SceneName(int index)
        {
            return index >= 0 && index < sceneOrder.Count ? sceneOrder[index] : "#" + index;
        }

        /// <summary>One frame: input, Start, FixedUpdate, Update, invokes and coroutines, LateUpdate,
        /// end-of-frame coroutines, destroys, then a pending scene load.</summary>
        public static void Step(float deltaTime)
        {
            keysUp.Clear();
            keysUp.UnionWith(keysHeld);
            keysUp.ExceptWith(keysPressed);
            keysHeld.Clear();
            keysHeld.UnionWith(keysPressed);
            keysDown.Clear();
            keysDown.UnionWith(keysPressed);
            keysPressed.Clear();

            Time.frameCount++;
            Time.unscaledDeltaTime = deltaTime;
            Time.realtimeSinceStartup += deltaTime;
            // Neither deltaTime nor the number of FixedUpdate calls is capped here, unlike Unity's
            // Time.maximumDeltaTime: Step(1f) with a fixedDeltaTime of 0.02 and timeScale 1 runs
            // FixedUpdate about 50 times in one frame.
            Time.deltaTime = deltaTime * Time.timeScale;
            Time.time += Time.deltaTime;

            Component[] snapshot = components.ToArray();
            // components added by a Start start too before this frame's Updates, as in Unity
            for (bool again = true; again; )
            {
                again = false;
                foreach (Component c in components.ToArray())
                {
                    if (!c.started && Runs(c))
                    {
                        c.started = again = true;
                        IEnumerator r = Call(c, "Start", null, false) as IEnumerator;
                        if (r != null && c is MonoBehaviour)
                        {
                            StartCoroutine((MonoBehaviour)c, r, null);
                        }
                    }
                }
            }
            fixedAccum += Time.deltaTime;
            float dt = Time.deltaTime;
            while (Time.fixedDeltaTime > 0f && fixedAccum >= Time.fixedDeltaTime)
            {
                fixedAccum -= Time.fixedDeltaTime;
                Time.deltaTime = Time.fixedDeltaTime;
                RunAll(snapshot, "FixedUpdate");
                Time.deltaTime = dt;
            }
            Physics.Triggers();
            RunAll(snapshot, "Update");
            RunInvokes();
            RunCoroutines(false);
            RunAll(snapshot, "LateUpdate");
            RunCoroutines(true);
            EndOfFrame();
        }

        private static bool Runs(Component c)
        {
            return !c.destroyed && c.go != null && c.go.Live && c.IsEnabled;
        }

        private static void RunAll(Component[] snapshot, string message)
        {
            foreach (Component c in snapshot)
            {
                if (c.started && Runs(c))
                {
                    Call(c, message, null, false);
                }
            }
        }

        private static void EndOfFrame()
        {
            for (int guard = 0; guard < 100; guard++)
            {
                List<Object> due = new List<Object>();
                for (int i = destroys.Count - 1; i >= 0; i--)
                {
                    if (destroys[i].Value <= Time.time)
                    {
                        due.Insert(0, destroys[i].Key);
                        destroys.RemoveAt(i);
                    }
                }
                if (due.Count == 0)
                {
                    break;
                }
                foreach (Object o in due)
                {
                    DestroyNow(o);
                }
            }
            objects.RemoveAll(g => g.destroyed);
            components.RemoveAll(c => c.destroyed);
            coroutines.RemoveAll(c => c.done);
            invokes.RemoveAll(i => i.cancelled);
            // The load happens at this frame's end whatever allowSceneActivation says, unlike
            // Unity, which holds back a load whose allowSceneActivation is false; the operation's
            // progress stays 0 until the load is done.
            if (pendingScene != null)
            {
                string name = pendingScene;
                AsyncOperation op = pendingOp;
                pendingScene = null;
                pendingOp = null;
                LoadScene(name);
                op.isDone = true;
                op.progress = 1f;
            }
        }

        /// <summary>Destroys everything (DontDestroyOnLoad objects and loaded prefabs too) and clears time, input,
        /// pending work, cached resources and PlayerPrefs state (reread from UNITY_PLAYERPREFS). Scene builders stay.</summary>
        public static void Reset()
        {
            foreach (GameObject g in objects.ToArray())
            {
                if (!g.destroyed && g.transform.parent == null)
                {
                    DestroyNow(g);
                }
            }
            objects.Clear();
            components.Clear();
            coroutines.Clear();
            invokes.Clear();
            destroys.Clear();
            pendingScene = null;
            pendingOp = null;
            fixedAccum = 0f;
            keysHeld.Clear();
            keysDown.Clear();
            keysUp.Clear();
            keysPressed.Clear();
            QuitRequested = false;
            TouchCount = 0;
            Time.Reset();
            Screen.Reset();
            Application.level = "";
            Application.levelIndex = -1;
            Resources.cache.Clear();
            PlayerPrefs.Unload();
        }

        // ---- lifecycle ----

        internal static Component AddComponent(GameObject go, Type type, bool lifecycle)
        {
            if (!typeof(Component).IsAssignableFrom(type) || type.IsAbstract || type == typeof(Transform))
            {
                Debug.LogError("AddComponent: can't add " + type.Name);
                return null;
            }
            if (lifecycle)
            {
                foreach (RequireComponent rc in type.GetCustomAttributes(typeof(RequireComponent), true))
                {
                    foreach (Type t in new[] { rc.m_Type0, rc.m_Type1, rc.m_Type2 })
                    {
                        if (t != null && go.GetComponent(t) == null)
                        {
                            AddComponent(go, t, true);
                        }
                    }
                }
            }
            Component c = (Component)Activator.CreateInstance(type, true);
            c.go = go;
            go.comps.Add(c);
            components.Add(c);
            if (lifecycle && go.Live)
            {
                Enable(c);
            }
            return c;
        }

        internal static void Enable(Component c)
        {
            if (!c.awoken)
            {
                c.awoken = true;
                Call(c, "Awake", null, false);
            }
            if (!c.enableCalled && c.IsEnabled && !c.destroyed && c.go.Live)
            {
                c.enableCalled = true;
                Call(c, "OnEnable", null, false);
            }
        }

        internal static void Disable(Component c)
        {
            if (c.enableCalled)
            {
                c.enableCalled = false;
                Call(c, "OnDisable", null, false);
            }
        }

        // The object's activeInHierarchy changed: run Awake/OnEnable or OnDisable down the tree.
        internal static void Propagate(GameObject g, bool on)
        {
            if (g.destroyed)
            {
                return;
            }
            if (on)
            {
                foreach (Component c in g.comps.ToArray())
                {
                    if (!c.destroyed && g.Live)
                    {
                        Enable(c);
                    }
                }
            }
            else
            {
                foreach (Component c in g.comps.ToArray())
                {
                    Disable(c);
                    if (c is MonoBehaviour)
                    {
                        StopCoroutines((MonoBehaviour)c, x => true);
                    }
                }
            }
            foreach (Transform t in g.transform.children.ToArray())
            {
                if (t.go.activeFlag && t.go.Live == on)
                {
                    Propagate(t.go, on);
                }
            }
        }

        // ---- messages ----

        private static MethodInfo FindMethod(Type type, string name, object arg, bool withArg)
        {
            string key = type.FullName + "." + name + (withArg ? "/" + (arg == null ? "null" : arg.GetType().FullName) : "");
            MethodInfo found;
            if (methods.TryGetValue(key, out found))
            {
                return found;
            }
            for (Type t = type; t != null && found == null; t = t.BaseType)
            {
                MethodInfo zero = null;
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name != name || m.ContainsGenericParameters)
                    {
                        continue;
                    }
                    ParameterInfo[] ps = m.GetParameters();
                    if (ps.Length == 0)
                    {
                        zero = m;
                    }
                    else if (ps.Length == 1 && withArg && (arg == null ? !ps[0].ParameterType.IsValueType : ps[0].ParameterType.IsInstanceOfType(arg)))
                    {
                        found = m;
                    }
                }
                found = found ?? zero;
            }
            methods[key] = found;
            return found;
        }

        // Calls the named method (private too) with no argument or with arg; returns the result, or null.
        internal static object Call(object target, string name, object arg, bool withArg)
        {
            MethodInfo m = FindMethod(target.GetType(), name, arg, withArg);
            if (m == null)
            {
                return null;
            }
            return Invoke(target, m, m.GetParameters().Length == 0 ? null : new[] { arg });
        }

        private static object Invoke(object target, MethodInfo m, object[] args)
        {
            try
            {
                return m.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e);
            }
            return null;
        }

        internal static bool Send(GameObject g, string name, object value)
        {
            bool any = false;
            foreach (Component c in g.comps.ToArray())
            {
                if (c.destroyed || c is Transform)
                {
                    continue;
                }
                MethodInfo m = FindMethod(c.GetType(), name, value, true);
                if (m != null)
                {
                    any = true;
                    Invoke(c, m, m.GetParameters().Length == 0 ? null : new[] { value });
                }
            }
            return any;
        }

        internal static Type FindType(string name)
        {
            Type found;
            if (types.TryGetValue(name, out found) && found != null)
            {
                return found;
            }
            foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type[] all;
                try
                {
                    all = a.GetTypes();
                }
                catch (ReflectionTypeLoadException e)
                {
                    all = e.Types;
                }
                foreach (Type t in all)
                {
                    if (t != null && (t.Name == name || t.FullName == name) && (found == null || typeof(Component).IsAssignableFrom(t)))
                    {
                        found = t;
                    }
                }
            }
            types[name] = found;
            return found;
        }

        // ---- invokes and coroutines ----

        private class Invocation
        {
            public MonoBehaviour owner;
            public string name;
            public float at, rate;
            public bool cancelled;
        }

        internal static void AddInvoke(MonoBehaviour owner, string name, float delay, float rate)
        {
            invokes.Add(new Invocation { owner = owner, name = name, at = Time.time + delay, rate = rate });
        }

        internal static void CancelInvoke(MonoBehaviour owner, string name)
        {
            foreach (Invocation i in invokes)
            {
                if (i.owner == (object)owner && (name == null || i.name == name))
                {
                    i.cancelled = true;
                }
            }
        }

        internal static bool IsInvoking(MonoBehaviour owner, string name)
        {
            return invokes.Exists(i => !i.cancelled && i.owner == (object)owner && (name == null || i.name == name));
        }

        private static void RunInvokes()
        {
            foreach (Invocation i in invokes.ToArray())
            {
                if (i.cancelled || i.at > Time.time)
                {
                    continue;
                }
                if (i.owner.destroyed)
                {
                    i.cancelled = true;
                    continue;
                }
                if (i.rate > 0f)
                {
                    i.at += i.rate;
                }
                else
                {
                    i.cancelled = true;
                }
                Call(i.owner, i.name, null, false);
            }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            if (routine == null)
            {
                return null;
            }
            Coroutine co = new Coroutine { owner = owner, routine = routine, methodName = methodName };
            coroutines.Add(co);
            Advance(co);
            return co;
        }

        internal static void StopCoroutines(MonoBehaviour owner, Predicate<Coroutine> which)
        {
            foreach (Coroutine c in coroutines)
            {
                if (c.owner == (object)owner && which(c))
                {
                    c.done = true;
                }
            }
        }

        private static void Advance(Coroutine co)
        {
            bool more;
            try
            {
                more = co.routine.MoveNext();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
                more = false;
            }
            if (!more || co.done)
            {
                co.done = true;
                return;
            }
            // Only WaitForEndOfFrame, WaitForSeconds, an IEnumerator, a Coroutine and an
            // AsyncOperation get special handling; anything else, WaitForFixedUpdate included,
            // resumes on the next frame's pass after Update, whereas Unity resumes a
            // WaitForFixedUpdate after the next FixedUpdate.
            object y = co.routine.Current;
            co.frame = Time.frameCount;
            co.waitFor = null;
            co.resumeAt = -1f;
            co.endOfFrame = y is WaitForEndOfFrame;
            if (y is WaitForSeconds)
            {
                co.resumeAt = Time.time + ((WaitForSeconds)y).seconds;
            }
            else if (y is IEnumerator)
            {
                co.waitFor = StartCoroutine(co.owner, (IEnumerator)y, null);
            }
            else if (y is Coroutine || y is AsyncOperation)
            {
                co.waitFor = y;
            }
        }

        private static bool Ready(Coroutine co)
        {
            if (co.waitFor is Coroutine)
            {
                return ((Coroutine)co.waitFor).done;
            }
            if (co.waitFor is AsyncOperation)
            {
                return ((AsyncOperation)co.waitFor).isDone;
            }
            if (co.resumeAt >= 0f)
            {
                // as in Unity, a WaitForSeconds (even of 0) resumes no earlier than the next frame
                return co.frame < Time.frameCount && Time.time >= co.resumeAt;
            }
            return co.frame < Time.frameCount;
        }

        private static void RunCoroutines(bool endOfFrame)
        {
            foreach (Coroutine co in coroutines.ToArray())
            {
                if (co.done || co.endOfFrame != endOfFrame)
                {
                    continue;
                }
                if (co.owner.destroyed)
                {
                    co.done = true;
                }
                else if (endOfFrame || Ready(co))
                {
                    Advance(co);
                }
            }
        }

        // ---- destroy ----

        internal static void DestroyLater(Object obj, float t)
        {
            if (!ReferenceEquals(obj, null) && !obj.destroyed)
            {
                destroys.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
            }
        }

        internal static void DestroyNow(Object obj)
        {
            if (ReferenceEquals(obj, null) || obj.destroyed)
            {
                return;
            }
            GameObject g = obj as GameObject;
            Component c = obj as Component;
            if (g != null)
            {
                foreach (Transform child in g.transform.children.ToArray())
                {
                    DestroyNow(child.go);
                }
                foreach (Component x in g.comps.ToArray())
                {
                    if (!(x is Transform))
                    {
                        DestroyNow(x);
                    }
                }
                g.transform.Detach();
                g.transform.destroyed = true;
            }
            else if (c is Transform)
            {
                Debug.LogError("Can't destroy Transform component of " + c.name);
                return;
            }
            else if (c != null)
            {
                Disable(c);
                if (c is MonoBehaviour)
                {
                    CancelInvoke((MonoBehaviour)c, null);
                    StopCoroutines((MonoBehaviour)c, x => true);
                }
                if (c.awoken)
                {
                    Call(c, "OnDestroy", null, false);
                }
                c.go?.comps.Remove(c);
            }
            obj.destroyed = true;
        }

        // ---- Instantiate ----

        private static readonly object Skip = new object();

        internal static Object Clone(Object original, bool place, Vector3 pos, Quaternion rot)
        {
            if (ReferenceEquals(original, null) || original.destroyed)
            {
                throw new ArgumentException("The Object you want to instantiate is null.");
            }
            GameObject src = original as GameObject ?? (original as Component)?.go;
            if (src == null)
            {
                return original.CloneShallow();
            }
            Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            bool keep = buildingAsset;
            buildingAsset = false;
            GameObject root = CopyTree(src, map);
            buildingAsset = keep;
            root.name = src.name + "(Clone)";
            foreach (KeyValuePair<object, object> kv in map)
            {
                if (kv.Key is Component && !(kv.Key is Transform))
                {
                    CopyFields(kv.Key, kv.Value, map);
                }
            }
            root.transform.localPosition = place ? pos : src.transform.position;
            root.transform.localRotation = place ? rot : src.transform.rotation;
            root.activeFlag = src.activeFlag;
            if (root.Live)
            {
                Propagate(root, true);
            }
            return (Object)map[original];
        }

        private static GameObject CopyTree(GameObject src, Dictionary<object, object> map)
        {
            GameObject g = new GameObject(src.name);
            g.activeFlag = false;
            g.tag = src.tag;
            g.layer = src.layer;
            map[src] = g;
            map[src.transform] = g.transform;
            g.transform.localPosition = src.transform.localPosition;
            g.transform.localRotation = src.transform.localRotation;
            g.transform.localScale = src.transform.localScale;
            foreach (Component c in src.comps)
            {
                if (!(c is Transform))
                {
                    Component copy = AddComponent(g, c.GetType(), false);
                    map[c] = copy;
                    if (c is Behaviour)
                    {
                        ((Behaviour)copy).enabled = ((Behaviour)c).enabled;
                    }
                }
            }
            foreach (Transform child in src.transform.children)
            {
                GameObject cg = CopyTree(child.go, map);
                cg.transform.SetParent(g.transform, false);
                cg.activeFlag = child.go.activeFlag;
            }
            return g;
        }

        private static bool InStandIns(Type t)
        {
            string a = t.Assembly.GetName().Name;
            return a == "UnityEngine" || a == "NGUI" || a == "Plugins" || a == "OzNet";
        }

        // Fields Unity serializes: public or [SerializeField], not [NonSerialized], not readonly, not static.
        private static bool Serialized(FieldInfo f)
        {
            return !f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute), false)
                && (f.IsPublic || f.IsDefined(typeof(SerializeField), false));
        }

        private static IEnumerable<FieldInfo> Fields(Type type, Type stop)
        {
            for (Type t = type; t != null && t != stop; t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    yield return f;
                }
            }
        }

        // Component fields: the engine's own classes keep all their state, scripts their serialized fields.
        private static void CopyFields(object from, object to, Dictionary<object, object> map)
        {
            foreach (FieldInfo f in Fields(from.GetType(), typeof(Behaviour)))
            {
                if (f.DeclaringType == typeof(Component) || f.DeclaringType == typeof(Object) || !(Serialized(f) || f.DeclaringType.Assembly == typeof(Object).Assembly))
                {
                    continue;
                }
                object v = CopyValue(f.GetValue(from), map, 0);
                if (v != Skip)
                {
                    f.SetValue(to, v);
                }
            }
        }

        private static object CopyValue(object v, Dictionary<object, object> map, int depth)
        {
            // A null stays null in the copy, whereas Unity's serializer gives a null field of a
            // serializable plain class a new empty instance.
            if (v == null)
            {
                return null;
            }
            object mapped;
            if (v is Object)
            {
                return map.TryGetValue(v, out mapped) ? mapped : v;
            }
            Type t = v.GetType();
            if (t.IsValueType || v is string)
            {
                return v;
            }
            if (depth > 7)
            {
                return Skip;
            }
            if (t.IsArray)
            {
                Array a = (Array)v;
                Array copy = Array.CreateInstance(t.GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++)
                {
                    object e = CopyValue(a.GetValue(i), map, depth + 1);
                    copy.SetValue(e == Skip ? null : e, i);
                }
                return copy;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList list = (IList)Activator.CreateInstance(t);
                foreach (object e in (IList)v)
                {
                    object x = CopyValue(e, map, depth + 1);
                    list.Add(x == Skip ? null : x);
                }
                return list;
            }
            if (t.IsDefined(typeof(SerializableAttribute), false) && !t.Assembly.GetName().Name.StartsWith("System")
                && t.Assembly != typeof(object).Assembly && !typeof(Delegate).IsAssignableFrom(t))
            {
                object copy = System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(t);
                foreach (FieldInfo f in Fields(t, null))
                {
                    if (Serialized(f))
                    {
                        object x = CopyValue(f.GetValue(v), map, depth + 1);
                        f.SetValue(copy, x == Skip ? null : x);
                    }
                }
                return copy;
            }
            return Skip;
        }

        // ---- wiring of serialized fields to named children ----

        /// <summary>Wires each still-null serialized GameObject/Component field (and array of them) of the game's
        /// components under root to the descendant of the same name (arrays: Field[0], Field[1]...); a field left
        /// null gets a blank placeholder child named after it carrying that component. Call before activating root.</summary>
        public static void Wire(GameObject root)
        {
            List<GameObject> placeholders = new List<GameObject>();
            Queue<KeyValuePair<Component, List<Type>>> work = new Queue<KeyValuePair<Component, List<Type>>>();
            foreach (Component c in root.GetComponentsInChildren<Component>(true))
            {
                work.Enqueue(new KeyValuePair<Component, List<Type>>(c, new List<Type>()));
            }
            while (work.Count > 0)
            {
                KeyValuePair<Component, List<Type>> item = work.Dequeue();
                Component c = item.Key;
                if (InStandIns(c.GetType()))
                {
                    continue;
                }
                foreach (FieldInfo f in Fields(c.GetType(), typeof(MonoBehaviour)))
                {
                    if (f.IsStatic || !Serialized(f) || InStandIns(f.DeclaringType))
                    {
                        continue;
                    }
                    Type ft = f.FieldType;
                    if (ft.IsArray && Wirable(ft.GetElementType()))
                    {
                        Array a = (Array)f.GetValue(c);
                        if (a == null || a.Length == 0)
                        {
                            f.SetValue(c, WireArray(root, c, f.Name, ft.GetElementType()));
                        }
                        continue;
                    }
                    if (ft.IsArray && typeof(Object).IsAssignableFrom(ft.GetElementType()) && f.GetValue(c) == null)
                    {
                        // an array of art (clips, textures...) the prefab held: one blank asset named after the field
                        Array art = Array.CreateInstance(ft.GetElementType(), 1);
                        art.SetValue(Resources.Load(c.GetType().Name + "/" + f.Name, ft.GetElementType()), 0);
                        f.SetValue(c, art);
                        continue;
                    }
                    if (!Wirable(ft) || !ReferenceEquals(f.GetValue(c), null))
                    {
                        continue;
                    }
                    Transform named = Named(c.transform, f.Name) ?? Named(root.transform, f.Name);
                    object value = named == null ? null : Part(named.gameObject, ft);
                    if (value == null && !ft.IsAbstract && !item.Value.Contains(ft) && item.Value.Count < 4)
                    {
                        GameObject p = new GameObject(f.Name);
                        p.activeFlag = false;
                        p.transform.SetParent(c.transform, false);
                        placeholders.Add(p);
                        value = Part(p, ft);
                        if (value is Component && !(value is Transform))
                        {
                            List<Type> chain = new List<Type>(item.Value);
                            chain.Add(ft);
                            work.Enqueue(new KeyValuePair<Component, List<Type>>((Component)value, chain));
                        }
                    }
                    f.SetValue(c, value);
                }
            }
            foreach (GameObject p in placeholders)
            {
                p.SetActive(true);
            }
        }

        private static bool Wirable(Type t)
        {
            return t == typeof(GameObject) || typeof(Component).IsAssignableFrom(t);
        }

        // The object itself for a GameObject field, else its component of that type (added if missing).
        private static object Part(GameObject g, Type t)
        {
            if (t == typeof(GameObject))
            {
                return g;
            }
            Component c = g.GetComponent(t);
            if (c == null && !t.IsAbstract)
            {
                c = AddComponent(g, t, false);
            }
            return c;
        }

        private static Array WireArray(GameObject root, Component c, string field, Type et)
        {
            List<object> found = new List<object>();
            for (int i = 0; ; i++)
            {
                string n = field + "[" + i + "]";
                Transform t = Named(c.transform, n) ?? Named(root.transform, n);
                object v = t == null ? null : Part(t.gameObject, et);
                if (v == null)
                {
                    break;
                }
                found.Add(v);
            }
            Array a = Array.CreateInstance(et, found.Count);
            for (int i = 0; i < found.Count; i++)
            {
                a.SetValue(found[i], i);
            }
            return a;
        }

        // Nearest descendant (breadth first) with that name.
        private static Transform Named(Transform t, string name)
        {
            Queue<Transform> q = new Queue<Transform>(t.children);
            while (q.Count > 0)
            {
                Transform x = q.Dequeue();
                if (x.name == name)
                {
                    return x;
                }
                foreach (Transform c in x.children)
                {
                    q.Enqueue(c);
                }
            }
            return null;
        }

        // ---- queries ----

        // Components (or GameObjects) of a type: active scene objects only, or also inactive ones and loaded prefabs.
        internal static Object[] Collect(Type type, bool all)
        {
            List<Object> list = new List<Object>();
            foreach (GameObject g in objects)
            {
                if (g.destroyed || !(all || g.Live))
                {
                    continue;
                }
                if (type.IsInstanceOfType(g))
                {
                    list.Add(g);
                }
                foreach (Component c in g.comps)
                {
                    if (type.IsInstanceOfType(c))
                    {
                        list.Add(c);
                    }
                }
            }
            Array a = Array.CreateInstance(type, list.Count);
            for (int i = 0; i < list.Count; i++)
            {
                a.SetValue(list[i], i);
            }
            return (Object[])a;
        }
    }

    public class YieldInstruction
    {
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal string methodName;
        internal bool done, endOfFrame;
        internal object waitFor;
        internal float resumeAt;
        internal int frame;
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }

    public sealed class WaitForFixedUpdate : YieldInstruction
    {
    }

    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; }
        public float progress { get; internal set; }
        public bool allowSceneActivation { get; set; } = true;
    }
}

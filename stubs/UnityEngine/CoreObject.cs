// Stands in for Unity's object model: Object, GameObject, Component, Behaviour, MonoBehaviour.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        private static int nextId;
        private int id;
        private string objName = "";
        internal bool destroyed;

        public HideFlags hideFlags { get; set; }

        public string name
        {
            get { Component c = this as Component; return c != null && c.go != null ? c.go.name : objName; }
            set { Component c = this as Component; if (c != null && c.go != null) c.go.name = value; else objName = value; }
        }

        public int GetInstanceID()
        {
            if (id == 0)
            {
                id = ++nextId;
            }
            return id;
        }

        internal Object CloneShallow()
        {
            Object o = (Object)MemberwiseClone();
            o.id = 0;
            o.destroyed = false;
            o.objName = objName + "(Clone)";
            return o;
        }

        private static bool Alive(Object o)
        {
            return !ReferenceEquals(o, null) && !o.destroyed;
        }

        public static bool operator ==(Object a, Object b)
        {
            bool x = Alive(a), y = Alive(b);
            if (!x || !y)
            {
                return x == y;
            }
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public static implicit operator bool(Object o) { return Alive(o); }

        public override bool Equals(object o)
        {
            if (o != null && !(o is Object))
            {
                return false;
            }
            return this == (Object)o;
        }

        public override int GetHashCode() { return base.GetHashCode(); }

        public override string ToString() { return name + " (" + GetType().FullName + ")"; }

        public static void Destroy(Object obj) { Engine.DestroyLater(obj, 0f); }
        public static void Destroy(Object obj, float t) { Engine.DestroyLater(obj, t); }
        public static void DestroyObject(Object obj) { Engine.DestroyLater(obj, 0f); }
        public static void DestroyObject(Object obj, float t) { Engine.DestroyLater(obj, t); }
        public static void DestroyImmediate(Object obj) { Engine.DestroyNow(obj); }
        /// <summary>
        /// The allowDestroyingAssets argument is ignored here, so assets and scene objects take the
        /// same path; Unity refuses to destroy an asset unless this argument is true.
        /// </summary>
        public static void DestroyImmediate(Object obj, bool allowDestroyingAssets) { Engine.DestroyNow(obj); }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject g = target as GameObject ?? (target as Component)?.go;
            if (g != null)
            {
                // A child object, or a component on one, silently marks its whole root to be kept
                // here; Unity logs a warning when the target is not a root object or a component
                // on one.
                g.transform.root.gameObject.keepOnLoad = true;
            }
        }

        public static Object Instantiate(Object original) { return Engine.Clone(original, false, Vector3.zero, Quaternion.identity); }
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Engine.Clone(original, true, position, rotation); }
        public static T Instantiate<T>(T original) where T : Object { return (T)Engine.Clone(original, false, Vector3.zero, Quaternion.identity); }

        public static Object FindObjectOfType(Type type)
        {
            Object[] all = FindObjectsOfType(type);
            return all.Length > 0 ? all[0] : null;
        }

        public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
        public static T[] FindObjectsOfType<T>() where T : Object { return (T[])FindObjectsOfType(typeof(T)); }

        public static Object[] FindObjectsOfType(Type type)
        {
            return Engine.Collect(type, false);
        }
    }

    [Flags]
    public enum HideFlags
    {
        None = 0,
        HideInHierarchy = 1,
        HideInInspector = 2,
        DontSave = 4,
        NotEditable = 8,
        HideAndDontSave = 13
    }

    public enum SendMessageOptions
    {
        RequireReceiver = 0,
        DontRequireReceiver = 1
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> comps = new List<Component>();
        internal bool activeFlag = true;
        internal bool isAsset;
        internal bool keepOnLoad;
        private Transform tr;

        public int layer;
        public bool isStatic;

        public GameObject() : this("New Game Object") { }

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            isAsset = Engine.buildingAsset;
            tr = new Transform();
            tr.go = this;
            comps.Add(tr);
            Engine.objects.Add(this);
            foreach (Type t in components)
            {
                AddComponent(t);
            }
        }

        public Transform transform { get { return tr; } }
        public GameObject gameObject { get { return this; } }
        /// <summary>
        /// Any string is accepted as a tag here; Unity throws when code sets a tag that is not
        /// defined in the project's tag list.
        /// </summary>
        public string tag { get; set; } = "Untagged";
        public bool activeSelf { get { return activeFlag; } }
        public bool activeInHierarchy { get { return Live; } }

        // Active up the chain, ignoring whether the object lives in the scene or in a loaded prefab.
        internal bool ActiveChain
        {
            get { return activeFlag && (tr.parent == null || tr.parent.go.ActiveChain); }
        }

        internal bool Live { get { return !destroyed && !isAsset && ActiveChain; } }

        public void SetActive(bool value)
        {
            if (activeFlag == value)
            {
                return;
            }
            bool was = Live;
            activeFlag = value;
            if (was != Live)
            {
                Engine.Propagate(this, !was);
            }
        }

        public bool CompareTag(string t) { return tag == t; }

        public Component AddComponent(Type type) { return Engine.AddComponent(this, type, true); }
        public T AddComponent<T>() where T : Component { return (T)Engine.AddComponent(this, typeof(T), true); }

        public Component AddComponent(string className)
        {
            Type t = Engine.FindType(className);
            if (t == null)
            {
                Debug.LogError("AddComponent: no class named " + className);
                return null;
            }
            return AddComponent(t);
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in comps)
            {
                if (type.IsInstanceOfType(c))
                {
                    return c;
                }
            }
            return null;
        }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }

        public Component GetComponent(string type)
        {
            foreach (Component c in comps)
            {
                for (Type t = c.GetType(); t != null; t = t.BaseType)
                {
                    if (t.Name == type)
                    {
                        return c;
                    }
                }
            }
            return null;
        }

        public Component[] GetComponents(Type type) { return (Component[])ToArray<Component>(Matching(type), type); }
        public T[] GetComponents<T>() { return (T[])(object)ToArray<T>(Matching(typeof(T)), typeof(T)); }

        private List<Component> Matching(Type type)
        {
            List<Component> list = new List<Component>();
            foreach (Component c in comps)
            {
                if (type.IsInstanceOfType(c))
                {
                    list.Add(c);
                }
            }
            return list;
        }

        internal static Array ToArray<T>(List<Component> list, Type type)
        {
            Array a = Array.CreateInstance(type, list.Count);
            for (int i = 0; i < list.Count; i++)
            {
                a.SetValue(list[i], i);
            }
            return a;
        }

        private void CollectChildren(Type type, bool includeInactive, List<Component> list)
        {
            if (!includeInactive && !ActiveChain)
            {
                return;
            }
            list.AddRange(Matching(type));
            foreach (Transform child in tr.children)
            {
                child.go.CollectChildren(type, includeInactive, list);
            }
        }

        public Component GetComponentInChildren(Type type)
        {
            List<Component> list = new List<Component>();
            CollectChildren(type, false, list);
            return list.Count > 0 ? list[0] : null;
        }

        public T GetComponentInChildren<T>() { return (T)(object)GetComponentInChildren(typeof(T)); }

        public Component[] GetComponentsInChildren(Type type, bool includeInactive = false)
        {
            List<Component> list = new List<Component>();
            CollectChildren(type, includeInactive, list);
            return (Component[])ToArray<Component>(list, typeof(Component));
        }

        public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            List<Component> list = new List<Component>();
            CollectChildren(typeof(T), includeInactive, list);
            return (T[])ToArray<T>(list, typeof(T));
        }

        public Component GetComponentInParent(Type type)
        {
            // This walk returns components on inactive objects too; Unity's GetComponentInParent
            // skips objects that are not active.
            for (Transform t = tr; t != null; t = t.parent)
            {
                Component c = t.go.GetComponent(type);
                if (c != null)
                {
                    return c;
                }
            }
            return null;
        }

        public T GetComponentInParent<T>() { return (T)(object)GetComponentInParent(typeof(T)); }

        /// <summary>
        /// The includeInactive argument is ignored, so components on inactive objects in the chain
        /// are always included; Unity leaves them out unless the argument is true.
        /// </summary>
        public T[] GetComponentsInParent<T>(bool includeInactive = false)
        {
            List<Component> list = new List<Component>();
            for (Transform t = tr; t != null; t = t.parent)
            {
                list.AddRange(t.go.Matching(typeof(T)));
            }
            return (T[])ToArray<T>(list, typeof(T));
        }

        public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }

        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            if (!Engine.Send(this, methodName, value) && options == SendMessageOptions.RequireReceiver)
            {
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
            }
        }

        public void SendMessageUpwards(string methodName) { SendMessageUpwards(methodName, null, SendMessageOptions.RequireReceiver); }
        public void SendMessageUpwards(string methodName, object value) { SendMessageUpwards(methodName, value, SendMessageOptions.RequireReceiver); }
        public void SendMessageUpwards(string methodName, SendMessageOptions options) { SendMessageUpwards(methodName, null, options); }

        public void SendMessageUpwards(string methodName, object value, SendMessageOptions options)
        {
            bool any = false;
            for (Transform t = tr; t != null; t = t.parent)
            {
                any |= Engine.Send(t.go, methodName, value);
            }
            if (!any && options == SendMessageOptions.RequireReceiver)
            {
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
            }
        }

        public void BroadcastMessage(string methodName) { BroadcastMessage(methodName, null, SendMessageOptions.RequireReceiver); }
        public void BroadcastMessage(string methodName, object value) { BroadcastMessage(methodName, value, SendMessageOptions.RequireReceiver); }
        public void BroadcastMessage(string methodName, SendMessageOptions options) { BroadcastMessage(methodName, null, options); }

        public void BroadcastMessage(string methodName, object value, SendMessageOptions options)
        {
            if (!Broadcast(methodName, value) && options == SendMessageOptions.RequireReceiver)
            {
                Debug.LogError("BroadcastMessage " + methodName + " has no receiver!");
            }
        }

        private bool Broadcast(string methodName, object value)
        {
            if (!ActiveChain)
            {
                return false;
            }
            bool any = Engine.Send(this, methodName, value);
            foreach (Transform child in tr.children.ToArray())
            {
                any |= child.go.Broadcast(methodName, value);
            }
            return any;
        }

        public static GameObject Find(string name)
        {
            string[] parts = name.Split('/');
            bool fromRoot = name.StartsWith("/");
            foreach (GameObject g in Engine.objects)
            {
                if (g.Live && !g.destroyed && PathMatches(g.tr, parts, fromRoot))
                {
                    return g;
                }
            }
            return null;
        }

        private static bool PathMatches(Transform t, string[] parts, bool fromRoot)
        {
            int i = parts.Length - 1;
            for (; i >= 0 && !(fromRoot && i == 0); i--, t = t.parent)
            {
                if (t == null || t.name != parts[i])
                {
                    return false;
                }
            }
            return !fromRoot || t == null;
        }

        public static GameObject FindWithTag(string tag) { return FindGameObjectWithTag(tag); }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            GameObject[] all = FindGameObjectsWithTag(tag);
            return all.Length > 0 ? all[0] : null;
        }

        /// <summary>
        /// An unknown tag here simply matches nothing and gives an empty array; Unity throws for a
        /// tag that is not defined in the project.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            List<GameObject> list = new List<GameObject>();
            foreach (GameObject g in Engine.objects)
            {
                if (g.Live && g.tag == tag)
                {
                    list.Add(g);
                }
            }
            return list.ToArray();
        }
    }

    public class Component : Object
    {
        internal GameObject go;
        internal bool awoken, started, enableCalled;

        public GameObject gameObject { get { return go; } }
        public Transform transform { get { return go?.transform; } }
        public string tag { get { return go?.tag; } set { go.tag = value; } }

        internal virtual bool IsEnabled { get { return true; } }

        public Animation animation { get { return GetComponent<Animation>(); } }
        public Camera camera { get { return GetComponent<Camera>(); } }
        public Collider collider { get { return GetComponent<Collider>(); } }

        public bool CompareTag(string t) { return go != null && go.tag == t; }

        public Component GetComponent(Type type) { return go?.GetComponent(type); }
        public T GetComponent<T>() { return go == null ? default(T) : go.GetComponent<T>(); }
        public Component GetComponent(string type) { return go?.GetComponent(type); }
        public Component[] GetComponents(Type type) { return go?.GetComponents(type); }
        public T[] GetComponents<T>() { return go?.GetComponents<T>(); }
        public Component GetComponentInChildren(Type type) { return go?.GetComponentInChildren(type); }
        public T GetComponentInChildren<T>() { return go == null ? default(T) : go.GetComponentInChildren<T>(); }
        public Component[] GetComponentsInChildren(Type type, bool includeInactive = false) { return go?.GetComponentsInChildren(type, includeInactive); }
        public T[] GetComponentsInChildren<T>() { return go?.GetComponentsInChildren<T>(false); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) { return go?.GetComponentsInChildren<T>(includeInactive); }
        public Component GetComponentInParent(Type type) { return go?.GetComponentInParent(type); }
        public T GetComponentInParent<T>() { return go == null ? default(T) : go.GetComponentInParent<T>(); }
        public T[] GetComponentsInParent<T>(bool includeInactive = false) { return go?.GetComponentsInParent<T>(includeInactive); }

        public void SendMessage(string methodName) { go?.SendMessage(methodName); }
        public void SendMessage(string methodName, object value) { go?.SendMessage(methodName, value); }
        public void SendMessage(string methodName, SendMessageOptions options) { go?.SendMessage(methodName, options); }
        public void SendMessage(string methodName, object value, SendMessageOptions options) { go?.SendMessage(methodName, value, options); }
        public void SendMessageUpwards(string methodName) { go?.SendMessageUpwards(methodName); }
        public void SendMessageUpwards(string methodName, object value) { go?.SendMessageUpwards(methodName, value); }
        public void SendMessageUpwards(string methodName, SendMessageOptions options) { go?.SendMessageUpwards(methodName, options); }
        public void SendMessageUpwards(string methodName, object value, SendMessageOptions options) { go?.SendMessageUpwards(methodName, value, options); }
        public void BroadcastMessage(string methodName) { go?.BroadcastMessage(methodName); }
        public void BroadcastMessage(string methodName, object value) { go?.BroadcastMessage(methodName, value); }
        public void BroadcastMessage(string methodName, SendMessageOptions options) { go?.BroadcastMessage(methodName, options); }
        public void BroadcastMessage(string methodName, object value, SendMessageOptions options) { go?.BroadcastMessage(methodName, value, options); }
    }

    public class Behaviour : Component
    {
        private bool enabledFlag = true;

        public bool enabled
        {
            get { return enabledFlag; }
            set
            {
                if (enabledFlag == value)
                {
                    return;
                }
                enabledFlag = value;
                if (go != null && go.Live)
                {
                    if (value)
                    {
                        Engine.Enable(this);
                    }
                    else
                    {
                        Engine.Disable(this);
                    }
                }
            }
        }

        public bool isActiveAndEnabled { get { return enabledFlag && go != null && go.Live; } }

        internal override bool IsEnabled { get { return enabledFlag; } }
    }

    public class MonoBehaviour : Behaviour
    {
        public static void print(object message) { Debug.Log(message); }

        public void Invoke(string methodName, float time) { Engine.AddInvoke(this, methodName, time, -1f); }
        public void InvokeRepeating(string methodName, float time, float repeatRate) { Engine.AddInvoke(this, methodName, time, repeatRate); }
        public void CancelInvoke() { Engine.CancelInvoke(this, null); }
        public void CancelInvoke(string methodName) { Engine.CancelInvoke(this, methodName); }
        public bool IsInvoking() { return Engine.IsInvoking(this, null); }
        public bool IsInvoking(string methodName) { return Engine.IsInvoking(this, methodName); }

        public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine, null); }
        public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }

        public Coroutine StartCoroutine(string methodName, object value)
        {
            object r = Engine.Call(this, methodName, value, true);
            if (!(r is IEnumerator))
            {
                Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
                return null;
            }
            return Engine.StartCoroutine(this, (IEnumerator)r, methodName);
        }

        public void StopCoroutine(string methodName) { Engine.StopCoroutines(this, c => c.methodName == methodName); }
        public void StopCoroutine(IEnumerator routine) { Engine.StopCoroutines(this, c => c.routine == routine); }
        public void StopCoroutine(Coroutine routine) { Engine.StopCoroutines(this, c => c == routine); }
        public void StopAllCoroutines() { Engine.StopCoroutines(this, c => true); }
    }
}

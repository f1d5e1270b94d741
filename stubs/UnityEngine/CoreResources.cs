// Stands in for Unity's Resources: data files as TextAssets, prefab views as GameObjects, blank placeholders for art.
// A view line: `child/path: Component, Component, member=value` (the root is `.`; member=value: see Assign).
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public static class Resources
    {
        internal static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();
        private static List<string> folders;
        private const string ViewExt = ".prefab.txt";

        // Every folder named Resources under the project's src/ (found by walking up to src/Assembly-CSharp.csproj).
        private static List<string> Folders
        {
            get
            {
                if (folders == null)
                {
                    folders = new List<string>();
                    string src = FindSrc(AppContext.BaseDirectory) ?? FindSrc(Directory.GetCurrentDirectory());
                    if (src == null)
                    {
                        Debug.LogWarning("Resources: no src/Assembly-CSharp.csproj above " + AppContext.BaseDirectory);
                    }
                    else
                    {
                        foreach (string d in Directory.GetDirectories(src, "Resources", SearchOption.AllDirectories))
                        {
                            string rel = d.Substring(src.Length).Replace('\\', '/');
                            if (!rel.Contains("/bin/") && !rel.Contains("/obj/"))
                            {
                                folders.Add(d);
                            }
                        }
                        folders.Sort(StringComparer.Ordinal);
                    }
                }
                return folders;
            }
        }

        private static string FindSrc(string dir)
        {
            for (DirectoryInfo d = new DirectoryInfo(dir); d != null; d = d.Parent)
            {
                if (File.Exists(Path.Combine(d.FullName, "src", "Assembly-CSharp.csproj")))
                {
                    return Path.Combine(d.FullName, "src");
                }
            }
            return null;
        }

        private static bool IsData(string file)
        {
            string ext = Path.GetExtension(file);
            return ext != ".cs" && ext != ".meta" && !file.EndsWith(ViewExt);
        }

        private static string DataName(string file)
        {
            return Path.GetFileNameWithoutExtension(file);
        }

        private static string FindData(string path)
        {
            string dir = Path.GetDirectoryName(path) ?? "", last = Path.GetFileName(path);
            foreach (string f in Folders)
            {
                string d = Path.Combine(f, dir);
                if (Directory.Exists(d))
                {
                    foreach (string file in Directory.GetFiles(d))
                    {
                        if (IsData(file) && DataName(file) == last)
                        {
                            return file;
                        }
                    }
                }
            }
            return null;
        }

        private static string FindView(string path)
        {
            foreach (string f in Folders)
            {
                string file = Path.Combine(f, path + ViewExt);
                if (File.Exists(file))
                {
                    return file;
                }
            }
            return null;
        }

        public static Object Load(string path) { return Load(path, typeof(Object)); }
        public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }

        public static Object Load(string path, Type type)
        {
            string key = type.FullName + "|" + path;
            Object o;
            if (cache.TryGetValue(key, out o) && o)
            {
                return o;
            }
            o = Make(path, type);
            if (o != null)
            {
                cache[key] = o;
            }
            return o;
        }

        private static Object Make(string path, Type type)
        {
            string last = Path.GetFileName(path);
            if (type == typeof(TextAsset) || (type == typeof(Object) && FindView(path) == null && FindData(path) != null))
            {
                string file = FindData(path);
                return file == null ? null : new TextAsset { name = last, data = File.ReadAllBytes(file) };
            }
            if (type == typeof(Object) || type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
            {
                GameObject g = type == typeof(GameObject) || type == typeof(Object) ? null : (GameObject)Load(path, typeof(GameObject));
                if (g != null)
                {
                    return g.GetComponent(type);
                }
                string view = FindView(path);
                // With type Object or GameObject, a path that has no view file and no data file
                // still gives a new empty GameObject named after its last part, and that object is
                // cached; Unity's Load returns null when no asset is at the path.
                return BuildView(last, view == null ? new string[0] : File.ReadAllLines(view));
            }
            if (type.IsAbstract || !typeof(Object).IsAssignableFrom(type))
            {
                return null;
            }
            // Any other concrete Object type gives a new blank instance named after the path's
            // last part, whether or not a file exists. Without a parameterless constructor, no
            // constructor runs at all. Unity returns null when no asset is at the path.
            Object asset;
            try
            {
                asset = (Object)Activator.CreateInstance(type, true);
            }
            catch (MissingMethodException)
            {
                asset = (Object)RuntimeHelpers.GetUninitializedObject(type);
            }
            asset.name = last;
            return asset;
        }

        // A loaded prefab: built outside the scene (no lifecycle, not found by Find), fields wired.
        private static GameObject BuildView(string name, string[] lines)
        {
            bool keep = Engine.buildingAsset;
            Engine.buildingAsset = true;
            try
            {
                GameObject root = new GameObject(name);
                List<KeyValuePair<GameObject, string>> sets = new List<KeyValuePair<GameObject, string>>();
                foreach (string raw in lines)
                {
                    string line = raw.Trim();
                    int colon = line.IndexOf(':');
                    if (line.Length == 0 || line.StartsWith("#"))
                    {
                        continue;
                    }
                    string p = (colon < 0 ? line : line.Substring(0, colon)).Trim();
                    GameObject g = root;
                    if (p != ".")
                    {
                        foreach (string part in p.Split('/'))
                        {
                            Transform t = g.transform.Find(part);
                            if (t == null)
                            {
                                t = new GameObject(part).transform;
                                t.SetParent(g.transform, false);
                            }
                            g = t.gameObject;
                        }
                    }
                    if (colon < 0)
                    {
                        continue;
                    }
                    foreach (string c in line.Substring(colon + 1).Split(','))
                    {
                        string cn = c.Trim();
                        if (cn.Length == 0)
                        {
                            continue;
                        }
                        if (cn.Contains('='))
                        {
                            sets.Add(new KeyValuePair<GameObject, string>(g, cn));
                            continue;
                        }
                        Type t = Engine.FindType(cn);
                        if (t == null)
                        {
                            Debug.LogWarning("Prefab view " + name + ": no component named " + cn);
                        }
                        else if (g.GetComponent(t) == null || g.GetComponent(t).GetType() != t)
                        {
                            Renderer r = Engine.AddComponent(g, t, false) as Renderer;
                            if (r != null)
                            {
                                // a prefab's renderer carries its material (art: a blank one named after the object)
                                r.sharedMaterial = (Material)Load(name + "/" + g.name, typeof(Material));
                            }
                        }
                    }
                }
                Engine.Wire(root);
                foreach (KeyValuePair<GameObject, string> set in sets)
                {
                    Assign(name, set.Key, set.Value.Substring(0, set.Value.IndexOf('=')).Trim(), set.Value.Substring(set.Value.IndexOf('=') + 1).Trim());
                }
                return root;
            }
            finally
            {
                Engine.buildingAsset = keep;
            }
        }

        // A "member=value" entry, as the inspector held it: sets that field or property of a component of the object;
        // on an event list (UIButton onClick, UIToggle onChange...) it adds a call of the method of that name on the
        // nearest script of the object or above it, or of the object a "child/path/Method" value names in the view.
        private static void Assign(string view, GameObject g, string member, string value)
        {
            const BindingFlags all = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            foreach (Component c in g.GetComponents<Component>())
            {
                FieldInfo f = c.GetType().GetField(member, all);
                PropertyInfo p = f == null ? c.GetType().GetProperty(member, all) : null;
                Type t = f != null ? f.FieldType : p?.PropertyType;
                if (t == null)
                {
                    continue;
                }
                Type et = t.IsArray ? t.GetElementType() : t.IsGenericType ? t.GetGenericArguments()[0] : t;
                Array parts = value.Length > 0 && (et == typeof(GameObject) || typeof(Component).IsAssignableFrom(et)) ? Parts(g, value, et) : null;
                System.Collections.IList list = t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)
                    ? (System.Collections.IList)(f != null ? f.GetValue(c) : p.GetValue(c)) : null;
                if (parts != null && list != null)
                {
                    foreach (object o in parts)
                    {
                        list.Add(o);
                    }
                    return;
                }
                if (list != null)
                {
                    int slash = value.LastIndexOf('/');
                    string method = value.Substring(slash + 1);
                    for (Transform x = slash < 0 ? g.transform : Part(g, value.Substring(0, slash)); x != null; x = slash < 0 ? x.parent : null)
                    {
                        foreach (MonoBehaviour s in x.gameObject.GetComponents<MonoBehaviour>())
                        {
                            if (s.GetType().GetMethod(method, all, null, Type.EmptyTypes, null) != null)
                            {
                                list.Add(Activator.CreateInstance(et, s, method));
                                return;
                            }
                        }
                    }
                    break;
                }
                // a field of an object type takes the part that the value names (a link to a part of the view), else what
                // Resources holds at that path (a prefab, art); none when empty; a Vector3 (localPosition=x y z) its numbers
                float[] xyz = t == typeof(Vector3) ? Array.ConvertAll(value.Split(' '), n => float.Parse(n, System.Globalization.CultureInfo.InvariantCulture)) : null;
                object v = parts != null ? (t.IsArray ? parts : parts.GetValue(0)) : xyz != null ? new Vector3(xyz[0], xyz[1], xyz[2])
                    : typeof(Object).IsAssignableFrom(t) ? (value.Length == 0 ? null : Load(value, t)) : t.IsEnum ? Enum.Parse(t, value)
                    : Convert.ChangeType(value, t, System.Globalization.CultureInfo.InvariantCulture);
                if (f != null)
                {
                    f.SetValue(c, v);
                }
                else
                {
                    p.SetValue(c, v);
                }
                return;
            }
            Debug.LogWarning("Prefab view " + view + ": cannot set " + member + "=" + value + " on " + g.name);
        }

        // The part of the view that a path names: a child path of the object or else of the view's root ("." the root
        // itself); null when it is not there.
        private static Transform Part(GameObject g, string path)
        {
            return path == "." ? g.transform.root : g.transform.Find(path) ?? g.transform.root.Find(path);
        }

        // The parts of the view that the inspector linked: "A|B|C", each a Part; null when one is not there.
        private static Array Parts(GameObject g, string value, Type et)
        {
            string[] names = value.Split('|');
            Array a = Array.CreateInstance(et, names.Length);
            for (int i = 0; i < names.Length; i++)
            {
                Transform o = Part(g, names[i]);
                if (o == null)
                {
                    return null;
                }
                a.SetValue(et == typeof(GameObject) ? o.gameObject : (object)o.GetComponent(et), i);
            }
            return a;
        }

        public static Object[] LoadAll(string path) { return LoadAll(path, typeof(Object)); }

        public static T[] LoadAll<T>(string path) where T : Object
        {
            Object[] all = LoadAll(path, typeof(T));
            T[] result = new T[all.Length];
            Array.Copy(all, result, all.Length);
            return result;
        }

        // Every data file (TextAsset) or prefab view (GameObject) directly in the folder path.
        public static Object[] LoadAll(string path, Type type)
        {
            List<Object> list = new List<Object>();
            HashSet<string> seen = new HashSet<string>();
            foreach (string f in Folders)
            {
                string d = Path.Combine(f, path);
                if (!Directory.Exists(d))
                {
                    continue;
                }
                string[] files = Directory.GetFiles(d);
                Array.Sort(files, StringComparer.Ordinal);
                foreach (string file in files)
                {
                    bool view = file.EndsWith(ViewExt);
                    string n = view ? Path.GetFileName(file).Substring(0, Path.GetFileName(file).Length - ViewExt.Length) : DataName(file);
                    Type t = view ? typeof(GameObject) : typeof(TextAsset);
                    // Only data files and prefab views are listed here, so LoadAll of another
                    // type, such as Texture2D, gives an empty array; Unity returns the matching
                    // assets found in the folder.
                    if ((view || IsData(file)) && type.IsAssignableFrom(t) && seen.Add(t.Name + "|" + n))
                    {
                        Object o = Load(path.TrimEnd('/') + "/" + n, t);
                        if (o != null)
                        {
                            list.Add(o);
                        }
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

        public static Object[] FindObjectsOfTypeAll(Type type) { return Engine.Collect(type, true); }

        public static AsyncOperation UnloadUnusedAssets()
        {
            // Nothing is unloaded here, and loaded assets stay in the cache; Unity unloads assets
            // that are no longer referenced.
            return new AsyncOperation { isDone = true, progress = 1f };
        }
    }
}

// Stands in for NGUI's helpers: NGUITools, NGUIMath, NGUIText, BetterList<T>, ByteReader, UITextList, UITooltip,
// UIPlaySound.
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public static class NGUITools
{
    public static GameObject AddChild(GameObject parent)
    {
        GameObject go = new GameObject();
        Attach(parent, go.transform);
        return go;
    }

    // Instantiates the prefab under the parent.
    public static GameObject AddChild(GameObject parent, GameObject prefab)
    {
        GameObject go = (GameObject)Object.Instantiate(prefab);
        Attach(parent, go.transform);
        return go;
    }

    // Moves an existing object under the parent, as a fresh child is placed; returns its object.
    public static GameObject AddChild(GameObject parent, Transform child)
    {
        Attach(parent, child);
        return child.gameObject;
    }

    // A new child named after the component type without its "UI" prefix, carrying that component.
    public static T AddChild<T>(GameObject parent) where T : Component
    {
        GameObject go = AddChild(parent);
        string name = typeof(T).Name;
        go.name = name.StartsWith("UI") ? name.Substring(2) : name;
        return go.AddComponent<T>();
    }

    static void Attach(GameObject parent, Transform t)
    {
        if (parent == null)
        {
            return;
        }
        t.parent = parent.transform;
        t.localPosition = Vector3.zero;
        t.localRotation = Quaternion.identity;
        t.localScale = Vector3.one;
        t.gameObject.layer = parent.layer;
    }

    // Colors every sprite of the object and its children.
    public static void ApplySpriteColor(GameObject go, Color color)
    {
        if (go != null)
        {
            foreach (UISprite s in go.GetComponentsInChildren<UISprite>(true))
            {
                s.color = color;
            }
        }
    }

    public static int CalculateNextDepth(GameObject go)
    {
        int depth = -1;
        foreach (UIWidget w in go.GetComponentsInChildren<UIWidget>(true))
        {
            depth = Mathf.Max(depth, w.depth);
        }
        return depth + 1;
    }

    // A UI root ("UI Root": UIRoot and UIPanel) with its camera ("Camera": Camera and UICamera); returns the panel.
    public static UIPanel CreateUI(bool advanced3D)
    {
        GameObject root = new GameObject("UI Root");
        root.AddComponent<UIRoot>();
        UIPanel panel = root.AddComponent<UIPanel>();
        GameObject cam = AddChild(root);
        cam.name = "Camera";
        Camera c = cam.AddComponent<Camera>();
        c.orthographic = !advanced3D;
        c.orthographicSize = 1f;
        cam.AddComponent<UICamera>();
        return panel;
    }

    public static void Destroy(Object obj)
    {
        GameObject go = obj as GameObject;
        if (go != null)
        {
            go.transform.parent = null;
        }
        if (obj != null)
        {
            Object.Destroy(obj);
        }
    }

    public static T FindInParents<T>(GameObject go) where T : Component
    {
        return go == null ? null : FindInParents<T>(go.transform);
    }

    public static T FindInParents<T>(Transform trans) where T : Component
    {
        for (Transform t = trans; t != null; t = t.parent)
        {
            T comp = t.GetComponent<T>();
            if (comp != null)
            {
                return comp;
            }
        }
        return null;
    }

    public static bool GetActive(GameObject go) { return go != null && go.activeInHierarchy; }

    public static void SetActive(GameObject go, bool state)
    {
        if (go != null)
        {
            go.SetActive(state);
        }
    }
}

public static class NGUIMath
{
    // Bounds of the widgets under content (enabled ones on active objects unless considerInactive), in the space of
    // relativeTo; empty bounds at the origin when there are none.
    public static Bounds CalculateRelativeWidgetBounds(Transform relativeTo, Transform content, bool considerInactive)
    {
        bool any = false;
        Bounds b = new Bounds(Vector3.zero, Vector3.zero);
        foreach (UIWidget w in content.GetComponentsInChildren<UIWidget>(considerInactive))
        {
            if (!considerInactive && !w.enabled)
            {
                continue;
            }
            foreach (Vector3 corner in w.worldCorners)
            {
                Vector3 p = relativeTo != null ? relativeTo.InverseTransformPoint(corner) : corner;
                if (any)
                {
                    b.Encapsulate(p);
                }
                else
                {
                    b = new Bounds(p, Vector3.zero);
                    any = true;
                }
            }
        }
        return b;
    }

    public static Bounds CalculateRelativeWidgetBounds(Transform trans) { return CalculateRelativeWidgetBounds(trans, trans, false); }

    public static Bounds CalculateRelativeWidgetBounds(Transform trans, bool considerInactive) { return CalculateRelativeWidgetBounds(trans, trans, considerInactive); }

    public static Bounds CalculateAbsoluteWidgetBounds(Transform trans) { return CalculateRelativeWidgetBounds(null, trans, false); }

    // Pixel rectangle to UV rectangle (UVs count from the bottom of the texture).
    public static Rect ConvertToTexCoords(Rect rect, int width, int height)
    {
        if (width == 0 || height == 0)
        {
            return rect;
        }
        return new Rect(rect.xMin / width, 1f - rect.yMax / height, rect.width / width, rect.height / height);
    }

    // Moves from toward to as a spring of the given strength does in deltaTime (frame-rate independent).
    public static Vector3 SpringLerp(Vector3 from, Vector3 to, float strength, float deltaTime)
    {
        float ms = Mathf.Min(deltaTime, 1f) * 1000f;
        float t = 1f - (float)System.Math.Pow(Mathf.Clamp01(1f - strength * 0.001f), ms);
        return Vector3.Lerp(from, to, t);
    }
}

// Text measuring with plain metrics: a wide (CJK) character is fontSize wide, any other half that; a line is
// fontSize tall. Symbols ([ff0000], [-], [b], [url=...]...) take no room.
public static class NGUIText
{
    public static int fontSize = 20;
    // Width at which lines wrap (0: no wrapping). UILabel.UpdateNGUIText sets both.
    public static float rectWidth;

    public static Vector2 CalculatePrintedSize(string text)
    {
        if (string.IsNullOrEmpty(text))
        {
            return Vector2.zero;
        }
        float maxWidth = 0f;
        int lines = 0;
        foreach (string line in StripSymbols(text).Split('\n'))
        {
            float w = 0f;
            foreach (char ch in line)
            {
                w += ch >= 0x2E80 ? fontSize : fontSize * 0.5f;
            }
            int n = rectWidth > 0f && w > rectWidth ? Mathf.CeilToInt(w / rectWidth) : 1;
            lines += n;
            maxWidth = Mathf.Max(maxWidth, n > 1 ? rectWidth : w);
        }
        return new Vector2(maxWidth, lines * fontSize);
    }

    // Length of the symbol starting at index, 0 when there is none.
    static int SymbolLength(string text, int index)
    {
        if (text[index] != '[')
        {
            return 0;
        }
        int close = text.IndexOf(']', index + 1);
        if (close < 0)
        {
            return 0;
        }
        string inner = text.Substring(index + 1, close - index - 1);
        switch (inner)
        {
            case "-": case "b": case "i": case "u": case "s": case "c": case "sub": case "sup":
            case "/b": case "/i": case "/u": case "/s": case "/c": case "/sub": case "/sup": case "/url":
                return inner.Length + 2;
        }
        if (inner.StartsWith("url="))
        {
            return inner.Length + 2;
        }
        if (inner.Length != 6 && inner.Length != 8)
        {
            return 0;
        }
        foreach (char ch in inner)
        {
            if (!System.Uri.IsHexDigit(ch))
            {
                return 0;
            }
        }
        return inner.Length + 2;
    }

    // Removes the symbols; an escaped bracket "[[]" becomes "[".
    public static string StripSymbols(string text)
    {
        if (text == null)
        {
            return null;
        }
        StringBuilder sb = new StringBuilder();
        for (int i = 0; i < text.Length;)
        {
            if (string.CompareOrdinal(text, i, "[[]", 0, 3) == 0)
            {
                sb.Append('[');
                i += 3;
                continue;
            }
            int n = SymbolLength(text, i);
            if (n == 0)
            {
                sb.Append(text[i]);
                n = 1;
            }
            i += n;
        }
        return sb.ToString();
    }

    // Escapes each bracket that would start a symbol ("[" becomes "[[]"), so the text shows as typed.
    public static string EscapeSymbols(string text)
    {
        if (text == null)
        {
            return null;
        }
        StringBuilder sb = new StringBuilder();
        for (int i = 0; i < text.Length; ++i)
        {
            sb.Append(SymbolLength(text, i) > 0 ? "[[]" : text[i].ToString());
        }
        return sb.ToString();
    }
}

public class BetterList<T> : IEnumerable<T>
{
    public delegate int CompareFunc(T left, T right);

    public T[] buffer;
    public int size;

    public T this[int i] { get { return buffer[i]; } set { buffer[i] = value; } }

    public IEnumerator<T> GetEnumerator()
    {
        for (int i = 0; i < size; ++i)
        {
            yield return buffer[i];
        }
    }

    IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }

    void Grow()
    {
        T[] bigger = new T[buffer == null ? 32 : System.Math.Max(buffer.Length << 1, 32)];
        if (size > 0)
        {
            System.Array.Copy(buffer, bigger, size);
        }
        buffer = bigger;
    }

    public void Add(T item)
    {
        if (buffer == null || size == buffer.Length)
        {
            Grow();
        }
        buffer[size++] = item;
    }

    public void AddRange(IEnumerable<T> items)
    {
        foreach (T item in items)
        {
            Add(item);
        }
    }

    public void Insert(int index, T item)
    {
        if (buffer == null || size == buffer.Length)
        {
            Grow();
        }
        if (index < 0 || index >= size)
        {
            Add(item);
            return;
        }
        System.Array.Copy(buffer, index, buffer, index + 1, size - index);
        buffer[index] = item;
        ++size;
    }

    public void Clear()
    {
        if (buffer != null)
        {
            System.Array.Clear(buffer, 0, size);
        }
        size = 0;
    }

    public int IndexOf(T item)
    {
        EqualityComparer<T> eq = EqualityComparer<T>.Default;
        for (int i = 0; i < size; ++i)
        {
            if (eq.Equals(buffer[i], item))
            {
                return i;
            }
        }
        return -1;
    }

    public bool Contains(T item) { return IndexOf(item) >= 0; }

    public bool Remove(T item)
    {
        int i = IndexOf(item);
        if (i < 0)
        {
            return false;
        }
        RemoveAt(i);
        return true;
    }

    public void RemoveAt(int index)
    {
        if (index < 0 || index >= size)
        {
            return;
        }
        --size;
        System.Array.Copy(buffer, index + 1, buffer, index, size - index);
        buffer[size] = default(T);
    }

    // Removes and returns the last item (default when empty).
    public T Pop()
    {
        if (size == 0)
        {
            return default(T);
        }
        T item = buffer[--size];
        buffer[size] = default(T);
        return item;
    }

    public T[] ToArray()
    {
        T[] a = new T[size];
        if (size > 0)
        {
            System.Array.Copy(buffer, a, size);
        }
        return a;
    }

    // Stable sort (insertion).
    public void Sort(CompareFunc comparer)
    {
        for (int i = 1; i < size; ++i)
        {
            T item = buffer[i];
            int j = i - 1;
            while (j >= 0 && comparer(buffer[j], item) > 0)
            {
                buffer[j + 1] = buffer[j];
                --j;
            }
            buffer[j + 1] = item;
        }
    }
}

// Reads UTF-8 text: CSV one row a call, or "key = value" lines.
public class ByteReader
{
    readonly string mText;
    int mPos;

    public ByteReader(byte[] bytes)
    {
        mText = bytes == null ? "" : Encoding.UTF8.GetString(bytes);
        if (mText.Length > 0 && mText[0] == '\uFEFF')
        {
            mText = mText.Substring(1);
        }
    }

    public ByteReader(TextAsset asset) : this(asset != null ? asset.bytes : null) { }

    public bool canRead { get { return mPos < mText.Length; } }

    public string ReadLine()
    {
        if (!canRead)
        {
            return null;
        }
        int end = mText.IndexOf('\n', mPos);
        if (end < 0)
        {
            end = mText.Length;
        }
        string line = mText.Substring(mPos, end - mPos).TrimEnd('\r');
        mPos = end + 1;
        return line;
    }

    // The next row's fields (blank lines are skipped); null at the end. A quoted field may hold commas, line
    // breaks and doubled quotes ("").
    public BetterList<string> ReadCSV()
    {
        while (canRead && (mText[mPos] == '\n' || mText[mPos] == '\r'))
        {
            ++mPos;
        }
        if (!canRead)
        {
            return null;
        }
        BetterList<string> row = new BetterList<string>();
        StringBuilder field = new StringBuilder();
        bool quoted = false;
        while (mPos < mText.Length)
        {
            char c = mText[mPos++];
            if (quoted)
            {
                if (c != '"')
                {
                    field.Append(c);
                }
                else if (mPos < mText.Length && mText[mPos] == '"')
                {
                    field.Append('"');
                    ++mPos;
                }
                else
                {
                    quoted = false;
                }
            }
            else if (c == '"')
            {
                quoted = true;
            }
            else if (c == ',')
            {
                row.Add(field.ToString());
                field.Clear();
            }
            else if (c == '\n')
            {
                break;
            }
            else if (c != '\r')
            {
                field.Append(c);
            }
        }
        row.Add(field.ToString());
        return row;
    }

    // "key = value" lines; blank lines and "//" comments are skipped.
    public Dictionary<string, string> ReadDictionary()
    {
        Dictionary<string, string> dict = new Dictionary<string, string>();
        for (string line = ReadLine(); line != null; line = ReadLine())
        {
            line = line.Trim();
            int eq = line.IndexOf('=');
            if (line.Length == 0 || line.StartsWith("//") || eq < 0)
            {
                continue;
            }
            dict[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Trim();
        }
        return dict;
    }
}

// Keeps the last lines added and shows them in its label (its own by default), one a line.
public class UITextList : MonoBehaviour
{
    public UILabel textLabel;
    public int paragraphHistory = 50;

    readonly List<string> mParagraphs = new List<string>();

    public void Add(string text)
    {
        mParagraphs.Add(text ?? "");
        while (mParagraphs.Count > paragraphHistory)
        {
            mParagraphs.RemoveAt(0);
        }
        Show();
    }

    public void Clear()
    {
        mParagraphs.Clear();
        Show();
    }

    void Show()
    {
        if (textLabel == null)
        {
            textLabel = GetComponent<UILabel>();
        }
        if (textLabel != null)
        {
            textLabel.text = string.Join("\n", mParagraphs);
        }
    }
}

// One tooltip at a time: ShowText(text) puts the text in the tooltip's label and shows it; null or "" hides it.
public class UITooltip : MonoBehaviour
{
    static UITooltip mInstance;

    public UILabel text;

    public static bool isVisible { get; private set; }

    void Awake() { mInstance = this; }

    void OnDestroy()
    {
        if (mInstance == this)
        {
            mInstance = null;
        }
    }

    public static void ShowText(string tooltipText)
    {
        isVisible = !string.IsNullOrEmpty(tooltipText);
        if (mInstance != null && mInstance.text != null)
        {
            mInstance.text.text = tooltipText ?? "";
        }
    }
}

// Nothing is heard; the sound settings are kept.
public class UIPlaySound : MonoBehaviour
{
    public AudioClip audioClip;
    public float volume = 1f;
}

/// <summary>NGUI's time that ignores the time scale: the frame loop's own step.</summary>
public static class RealTime
{
    public static float deltaTime { get { return Time.unscaledDeltaTime; } }
}

// Stands in for NGUI's widgets (UIWidget, UILabel, UISprite, UIAtlas, UIPanel, UIRoot, UIDrawCall): they keep
// their state (text, sprite, color, size, depth, clipping); nothing is drawn.
using System.Collections.Generic;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    protected Color mColor = Color.white;
    [SerializeField] protected int mWidth = 100;
    protected int mHeight = 100;
    protected int mDepth;

    public GameObject cachedGameObject { get { return gameObject; } }
    public Transform cachedTransform { get { return transform; } }
    // Nothing is drawn, so a widget has no draw call.
    public UIDrawCall drawCall { get { return null; } }

    public Color color { get { return mColor; } set { mColor = value; } }
    public float alpha { get { return mColor.a; } set { Color c = mColor; c.a = value; mColor = c; } }
    public int depth { get { return mDepth; } set { mDepth = value; } }
    public virtual int width { get { return mWidth; } set { mWidth = Mathf.Max(2, value); } }
    public virtual int height { get { return mHeight; } set { mHeight = Mathf.Max(2, value); } }

    public void MarkAsChanged() { }

    // The widget's corners in world space (the pivot is the center).
    internal Vector3[] worldCorners
    {
        get
        {
            float x = width * 0.5f, y = height * 0.5f;
            Transform t = transform;
            return new[] { t.TransformPoint(-x, -y, 0f), t.TransformPoint(-x, y, 0f), t.TransformPoint(x, y, 0f), t.TransformPoint(x, -y, 0f) };
        }
    }
}

public class UILabel : UIWidget
{
    public enum Effect { None, Shadow, Outline }

    string mText = "";
    [SerializeField] bool mFixedWidth;
    public int fontSize = 20;
    public Effect effectStyle = Effect.None;
    public Color effectColor = Color.black;

    public string text { get { return mText; } set { mText = value ?? ""; } }
    // Shows a number (callers hand it the value to display).
    public int textValue { get { int v; int.TryParse(mText, out v); return v; } set { text = value.ToString(); } }

    // Without a width of its own the label is as wide as its text; with one it wraps at that width.
    public override int width
    {
        get { return mFixedWidth ? mWidth : Mathf.Max(2, Mathf.CeilToInt(Printed().x)); }
        set { mFixedWidth = true; base.width = value; }
    }
    public override int height { get { return Mathf.Max(2, Mathf.CeilToInt(Printed().y)); } set { base.height = value; } }

    public void UpdateNGUIText()
    {
        NGUIText.fontSize = fontSize;
        NGUIText.rectWidth = mFixedWidth ? mWidth : 0;
    }

    Vector2 Printed()
    {
        int size = NGUIText.fontSize;
        float rect = NGUIText.rectWidth;
        NGUIText.fontSize = fontSize;
        NGUIText.rectWidth = mFixedWidth ? mWidth : 0;
        Vector2 v = NGUIText.CalculatePrintedSize(mText);
        NGUIText.fontSize = size;
        NGUIText.rectWidth = rect;
        return v;
    }

    // Glyphs are not laid out: a point on the label gives the first [url=...] of its text.
    public string GetUrlAtPosition(Vector3 worldPos)
    {
        Vector3[] c = worldCorners;
        if (worldPos.x < c[0].x || worldPos.x > c[2].x || worldPos.y < c[0].y || worldPos.y > c[2].y)
        {
            return null;
        }
        int start = mText.IndexOf("[url=");
        int end = start < 0 ? -1 : mText.IndexOf(']', start);
        return end < 0 ? null : mText.Substring(start + 5, end - start - 5);
    }
}

public class UISprite : UIWidget
{
    float mFill = 1f;
    public UIAtlas atlas;
    public string spriteName;

    public float fillAmount { get { return mFill; } set { mFill = Mathf.Clamp01(value); } }

    // Takes the size of the sprite in its atlas.
    public void MakePixelPerfect()
    {
        UISpriteData sd = atlas != null ? atlas.GetSprite(spriteName) : null;
        if (sd != null)
        {
            width = sd.width;
            height = sd.height;
        }
    }
}

public class UISpriteData
{
    public string name = "Sprite";
    public int x;
    public int y;
    public int width;
    public int height;
}

public class UIAtlas : MonoBehaviour
{
    public List<UISpriteData> spriteList = new List<UISpriteData>();
    public Material spriteMaterial;

    public Texture texture { get { return spriteMaterial != null ? spriteMaterial.mainTexture : null; } }

    public UISpriteData GetSprite(string name)
    {
        return string.IsNullOrEmpty(name) ? null : spriteList.Find(s => s.name == name);
    }
}

public class UIDrawCall : MonoBehaviour
{
    public enum Clipping { None, SoftClip, ConstrainButDontClip }
    public int renderQueue = 3000;
}

public class UIPanel : MonoBehaviour
{
    public int depth;
    public UIDrawCall.Clipping clipping = UIDrawCall.Clipping.None;
    // Clip rectangle: center (x, y) and size (z, w) in the panel's space, moved by clipOffset.
    public Vector4 baseClipRegion;
    public Vector2 clipOffset;

    public GameObject cachedGameObject { get { return gameObject; } }
    public Transform cachedTransform { get { return transform; } }

    public void SetDirty() { }
}

public class UIRoot : MonoBehaviour
{
    public int manualHeight = 720;
}

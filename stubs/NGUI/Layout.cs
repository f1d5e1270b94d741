// Stands in for NGUI's layout parts: UIGrid and UITable lay out their children, UIScrollView, UICenterOnChild,
// UICenterOnClick and SpringPanel move a clipped panel, UIAnchor follows its container.
using System.Collections.Generic;
using UnityEngine;

public class UIGrid : MonoBehaviour
{
    public enum Arrangement { Horizontal, Vertical }

    public Arrangement arrangement = Arrangement.Horizontal;
    public float cellWidth = 200f;
    public float cellHeight = 200f;
    // Cells a line holds before the next line starts (0: one line).
    public int maxPerLine;
    public bool hideInactive = true;
    public bool repositionNow;

    void Start() { Reposition(); }

    void Update()
    {
        if (repositionNow)
        {
            Reposition();
        }
    }

    // Places the children in cells, in their order under the grid.
    public void Reposition()
    {
        repositionNow = false;
        int x = 0, y = 0;
        foreach (Transform t in Children(transform, hideInactive))
        {
            float depth = t.localPosition.z;
            t.localPosition = arrangement == Arrangement.Horizontal
                ? new Vector3(cellWidth * x, -cellHeight * y, depth)
                : new Vector3(cellWidth * y, -cellHeight * x, depth);
            if (++x >= maxPerLine && maxPerLine > 0)
            {
                x = 0;
                ++y;
            }
        }
    }

    internal static List<Transform> Children(Transform parent, bool activeOnly)
    {
        List<Transform> list = new List<Transform>();
        for (int i = 0; i < parent.childCount; ++i)
        {
            Transform t = parent.GetChild(i);
            if (!activeOnly || t.gameObject.activeSelf)
            {
                list.Add(t);
            }
        }
        return list;
    }
}

public class UITable : MonoBehaviour
{
    public enum Direction { Down, Up }

    // Items a row holds (0: all in one row).
    public int columns;
    public Direction direction = Direction.Down;
    public Vector2 padding = Vector2.zero;
    public bool hideInactive = true;
    public bool repositionNow;

    void Start() { Reposition(); }

    void Update()
    {
        if (repositionNow)
        {
            Reposition();
        }
    }

    // Lays the children out in rows and columns by the bounds of their widgets, each column as wide and each row
    // as tall as its largest item, padding around every item.
    public void Reposition()
    {
        repositionNow = false;
        List<Transform> kids = UIGrid.Children(transform, hideInactive);
        int cols = columns > 0 ? columns : Mathf.Max(1, kids.Count);
        Bounds[] b = new Bounds[kids.Count];
        float[] colWidth = new float[cols];
        float[] rowHeight = new float[(kids.Count + cols - 1) / cols];
        for (int i = 0; i < kids.Count; ++i)
        {
            b[i] = NGUIMath.CalculateRelativeWidgetBounds(kids[i], !hideInactive);
            colWidth[i % cols] = Mathf.Max(colWidth[i % cols], b[i].size.x);
            rowHeight[i / cols] = Mathf.Max(rowHeight[i / cols], b[i].size.y);
        }
        for (int i = 0; i < kids.Count; ++i)
        {
            float x = padding.x, y = padding.y;
            for (int c = 0; c < i % cols; ++c)
            {
                x += colWidth[c] + padding.x * 2f;
            }
            for (int r = 0; r < i / cols; ++r)
            {
                y += rowHeight[r] + padding.y * 2f;
            }
            Vector3 p = kids[i].localPosition;
            Vector3 scale = kids[i].localScale;
            p.x = x - b[i].min.x * scale.x;
            p.y = direction == Direction.Down ? -y - b[i].max.y * scale.y : y - b[i].min.y * scale.y;
            kids[i].localPosition = p;
        }
    }
}

public class UIScrollView : MonoBehaviour
{
    public enum Movement { Horizontal, Vertical, Unrestricted }

    public Movement movement = Movement.Horizontal;

    public UIPanel panel { get { return GetComponent<UIPanel>(); } }
}

public class UICenterOnChild : MonoBehaviour
{
    public delegate void OnCenterCallback(GameObject centeredObject);

    public float springStrength = 8f;
    public OnCenterCallback onCenter;
    public GameObject centeredObject;

    void OnEnable() { Recenter(); }

    // Centers on the child nearest to the middle of the clipped panel.
    public void Recenter()
    {
        UIPanel panel = NGUITools.FindInParents<UIPanel>(gameObject);
        if (panel == null)
        {
            return;
        }
        Vector3 mid = Middle(panel);
        Transform best = null;
        float min = float.MaxValue;
        foreach (Transform t in UIGrid.Children(transform, true))
        {
            float d = (t.position - mid).sqrMagnitude;
            if (d < min)
            {
                min = d;
                best = t;
            }
        }
        if (best != null)
        {
            CenterOn(best);
        }
    }

    // Springs the panel so that the target sits in its middle.
    public void CenterOn(Transform target)
    {
        UIPanel panel = NGUITools.FindInParents<UIPanel>(gameObject);
        if (panel == null || target == null)
        {
            return;
        }
        Transform pt = panel.transform;
        Vector3 offset = pt.InverseTransformPoint(target.position) - pt.InverseTransformPoint(Middle(panel));
        UIScrollView sv = panel.GetComponent<UIScrollView>();
        if (sv != null && sv.movement == UIScrollView.Movement.Horizontal)
        {
            offset.y = 0f;
        }
        else if (sv != null && sv.movement == UIScrollView.Movement.Vertical)
        {
            offset.x = 0f;
        }
        offset.z = 0f;
        centeredObject = target.gameObject;
        SpringPanel.Begin(panel.gameObject, pt.localPosition - offset, springStrength);
        if (onCenter != null)
        {
            onCenter(centeredObject);
        }
    }

    static Vector3 Middle(UIPanel panel)
    {
        return panel.transform.TransformPoint(panel.baseClipRegion.x + panel.clipOffset.x, panel.baseClipRegion.y + panel.clipOffset.y, 0f);
    }
}

public class UICenterOnClick : MonoBehaviour
{
    // Centers the scroll view on this item (also what a click does).
    public void OnClick()
    {
        UICenterOnChild center = NGUITools.FindInParents<UICenterOnChild>(gameObject);
        if (center != null && center.enabled)
        {
            center.CenterOn(transform);
        }
    }
}

// Moves a panel toward a target position over the frames, shifting its clip offset to keep the view in place.
public class SpringPanel : MonoBehaviour
{
    public delegate void OnFinished();

    public Vector3 target;
    public float strength = 10f;
    public OnFinished onFinished;

    void Update()
    {
        Vector3 before = transform.localPosition;
        Vector3 after = NGUIMath.SpringLerp(before, target, strength, Time.deltaTime);
        bool done = (after - target).sqrMagnitude < 0.01f;
        if (done)
        {
            after = target;
        }
        transform.localPosition = after;
        UIPanel panel = GetComponent<UIPanel>();
        if (panel != null)
        {
            Vector3 moved = after - before;
            panel.clipOffset = new Vector2(panel.clipOffset.x - moved.x, panel.clipOffset.y - moved.y);
        }
        if (done)
        {
            enabled = false;
            if (onFinished != null)
            {
                onFinished();
            }
        }
    }

    public static SpringPanel Begin(GameObject go, Vector3 pos, float strength)
    {
        SpringPanel sp = go.GetComponent<SpringPanel>();
        if (sp == null)
        {
            sp = go.AddComponent<SpringPanel>();
        }
        sp.target = pos;
        sp.strength = strength;
        sp.onFinished = null;
        sp.enabled = true;
        return sp;
    }
}

// Keeps its object on the middle of the container's widgets, every frame.
public class UIAnchor : MonoBehaviour
{
    public GameObject container;

    void Update()
    {
        if (container == null || container.GetComponentsInChildren<UIWidget>(false).Length == 0)
        {
            return;
        }
        Bounds b = NGUIMath.CalculateAbsoluteWidgetBounds(container.transform);
        transform.position = new Vector3(b.center.x, b.center.y, transform.position.z);
    }
}

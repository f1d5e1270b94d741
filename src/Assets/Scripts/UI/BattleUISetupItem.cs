/*
 * One draggable, scalable element in the battle UI setup window. It dims its widgets while
 * unselected and clamps drag positions to the part of the screen named by its area field. Pinch
 * scaling is clamped per axis between minScale and maxScale. SaveSetup writes the position and the
 * x scale under the GameObject's name, which are the same keys BattleUIOption reads, so each setup
 * item must share its name with the battle UI object it represents.
 */
using UnityEngine;

public class BattleUISetupItem : MonoBehaviour {

    [SerializeField]
    private ScreenArea area;
    /// <summary>
    /// Filled in Awake, which runs before Start, so the first UnSelected call can use it.
    /// </summary>
    private UIWidget[] sprites;

    [SerializeField]
    private Vector3 maxScale = Vector3.one * 1.5f;
    [SerializeField]
    private Vector3 minScale = Vector3.one * 0.5f;

    void Awake()
    {
        sprites = GetComponentsInChildren<UIWidget>();
    }

    void Start()
    {
        UnSelected();
    }

    public void SaveSetup()
    {
        Vector3 pos = transform.localPosition;
        Vector3 scale = transform.localScale;
        string name = gameObject.name;
        BattleUIOption.SetPosX(name, pos.x);
        BattleUIOption.SetPosY(name, pos.y);
        // Only x is stored because BattleUIOption applies one value to all three axes.
        BattleUIOption.SetScale(name, scale.x);
    }

    public void Selected()
    {
        SetAlpha(1);
    }

    public void UnSelected()
    {
        SetAlpha(0.5f);
    }

    /// <summary>
    /// First clamps the touch point to the screen, then to the half or quarter named by area. For
    /// example, on a 1280x720 screen, Left turns (900, 300) into (640, 300), and TopRight turns
    /// (200, 100) into (640, 360). An area value with no case returns (0, 0, 0).
    /// </summary>
    public Vector3 RestrictPos(Vector2 pos)
    {
        pos.x = pos.x < 0 ? 0 : pos.x > Screen.width ? Screen.width : pos.x;
        pos.y = pos.y < 0 ? 0 : pos.y > Screen.height ? Screen.height : pos.y;
        Vector3 result = Vector3.zero;
        switch (area)
        {
            case ScreenArea.FullScreen:
                result.x = pos.x;
                result.y = pos.y;
                break;
            case ScreenArea.Left:
                result.x = pos.x > Screen.width * 0.5f ? Screen.width * 0.5f : pos.x;
                result.y = pos.y;
                break;
            case ScreenArea.Right:
                result.x = pos.x < Screen.width * 0.5f ? Screen.width * 0.5f : pos.x;
                result.y = pos.y;
                break;
            case ScreenArea.Top:
                result.x = pos.x;
                result.y = pos.y < Screen.height * 0.5f ? Screen.height * 0.5f : pos.y;
                break;
            case ScreenArea.Bottom:
                result.x = pos.x;
                result.y = pos.y > Screen.height * 0.5f ? Screen.height * 0.5f : pos.y;
                break;
            case ScreenArea.TopLeft:
                result.x = pos.x > Screen.width * 0.5f ? Screen.width * 0.5f : pos.x;
                result.y = pos.y < Screen.height * 0.5f ? Screen.height * 0.5f : pos.y;
                break;
            case ScreenArea.TopRight:
                result.x = pos.x < Screen.width * 0.5f ? Screen.width * 0.5f : pos.x;
                result.y = pos.y < Screen.height * 0.5f ? Screen.height * 0.5f : pos.y;
                break;
            case ScreenArea.BottomLeft:
                result.x = pos.x > Screen.width * 0.5f ? Screen.width * 0.5f : pos.x;
                result.y = pos.y > Screen.height * 0.5f ? Screen.height * 0.5f : pos.y;
                break; 
            case ScreenArea.BottomRight:
                result.x = pos.x < Screen.width * 0.5f ? Screen.width * 0.5f : pos.x;
                result.y = pos.y > Screen.height * 0.5f ? Screen.height * 0.5f : pos.y;
                break;
        }
        return result;
    }

    public void ScaleByPinch(float d) {
        // Adds d to every axis, then clamps each component. For example, scale 1.4 with d 0.2
        // gives 1.6, which the default maxScale clamps to 1.5. A negative d shrinks the scale,
        // down to minScale.
        Vector3 fighScale = transform.localScale + new Vector3(d,d,d);
        fighScale = Vector3.Min(fighScale, maxScale);
        fighScale = Vector3.Max(minScale, fighScale);
        transform.localScale = fighScale;
    }

    private void SetAlpha(float a)
    {
        for (int i = 0; i < sprites.Length; i++)
        {
            UIWidget s = sprites[i];
            // Inactive widgets keep their old colour. Active widgets are set to white with the
            // given alpha, which replaces any tint they had.
            if (s.gameObject.activeSelf)
            {
                s.color = new Color(1, 1, 1, a);
            }
        }
    }
}

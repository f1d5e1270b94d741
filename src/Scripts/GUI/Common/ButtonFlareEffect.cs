/*
 * Sets up an expanding, fading flare on a UI element at Awake. It adds a child from the
 * CommonUI/FlareSprite prefab and sizes it around this object's widget bounds at the next free
 * depth. It then builds an AnimationClip that grows the child's scale to three times its starting
 * value while alpha runs from 1 to 0 over dEndTime seconds. The clip is stored as flareClip on the
 * child's Animation, which becomes the target of this object's UIPlayAnimation, added if absent.
 */
using UnityEngine;

public class ButtonFlareEffect : MonoBehaviour
{
    private UIPlayAnimation mAnimation;
    private Transform mTrans;
    private GameObject mGameObj;
    [SerializeField]
    private float dEndTime = 1.0f;

    private void Awake()
    {
        mTrans = transform;
        mGameObj = gameObject;
        mAnimation = GetComponent<UIPlayAnimation>();
        if (mAnimation == null)
        {
            mAnimation = gameObject.AddComponent<UIPlayAnimation>();
        }

        CreateAnimation();
    }

    /// <summary> 
    /// 创建动画
    /// </summary> 
    private void CreateAnimation()
    {
        GameObject go = NGUITools.AddChild(mGameObj, PrefabPool.instance.GetPrefabByKeyName("CommonUI/FlareSprite"));
        go.name = "Flare";

        UIWidget widget = go.GetComponent<UIWidget>();
        if (widget != null)
        {
            Bounds b = NGUIMath.CalculateRelativeWidgetBounds(mTrans);
            // Adds 20 to the measured size and floors the result, so an element 100.6 wide gets a
            // flare 120 wide.
            widget.width = Mathf.FloorToInt(b.size.x + 20);
            widget.height = Mathf.FloorToInt(b.size.y + 20);
            widget.depth = NGUITools.CalculateNextDepth(mGameObj);
        }

        UISprite sprite = go.GetComponent<UISprite>();
        if (sprite != null)
        {
            sprite.enabled = true;
        }

        AnimationClip clip = new AnimationClip();
        clip.ClearCurves();
        if (go != null)
        {
            AnimationCurve scaleX = AnimationCurve.EaseInOut(0f, go.transform.localScale.x, dEndTime, go.transform.localScale.x * 3.0f);
            AnimationCurve scaleY = AnimationCurve.EaseInOut(0f, go.transform.localScale.y, dEndTime, go.transform.localScale.y * 3.0f);
            clip.SetCurve(string.Empty, typeof(Transform), "localScale.x", scaleX);
            clip.SetCurve(string.Empty, typeof(Transform), "localScale.y", scaleY);
            AnimationCurve alphaCruve = AnimationCurve.EaseInOut(0f, 1.0f, dEndTime, 0.0f);
            // The curve binds to UISprite by the field path mColor.a, so renaming that field stops
            // the fade.
            clip.SetCurve(string.Empty, typeof(UISprite), "mColor.a", alphaCruve);
        }

        Animation anim = go.GetComponent<Animation>();
        if (anim == null)
        {
            anim = go.AddComponent<Animation>();
        }
        anim.AddClip(clip, "flareClip");
        mAnimation.target = anim;
    }
}

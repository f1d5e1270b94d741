/*
 * Slides one child object horizontally between a side offset of 50 units and its rest x of 0 while
 * fading the UI widgets under it. Start places it at the side and transparent, then begins a show;
 * Show and Hide each cancel the other, wait their own delay, then ease over 0.2 s. Only x changes;
 * y and z keep the values captured in Awake.
 */
using UnityEngine;

public class ContentMoveAnimController : MonoBehaviour
{
    [SerializeField]
    private GameObject MoveObj;
    [SerializeField]
    private MoveDir dir;
    [SerializeField]
    private float showDelayTime;
    [SerializeField]
    private float hideDelayTime;

    /// <summary>
    /// Overwritten in Start from dir: Left gives -50, Right 50; calls before Start use -50.
    /// </summary>
    private float moveOffset = -50f;

    private bool isShowAnimation;
    private bool isHideAnimation;
    private float animationTimer;
    private float showDelayTimer;
    private float hideDelayTimer;

    private UIWidget[] sprites;
    private Vector3 defaultPos;

    private readonly float animationTime = 0.2f;

    /// <summary>
    /// Seconds from a Hide call to the end of its animation, hideDelayTime plus 0.2; callers use it
    /// to wait for the hide to finish.
    /// </summary>
    public float HideTotalTime
    {
        get
        {
            return hideDelayTime + animationTime;
        }
    }

    void Awake()
    {
        sprites = GetComponentsInChildren<UIWidget>();
        defaultPos = MoveObj.transform.localPosition;
    }

    void Start()
    {
        moveOffset = (dir == MoveDir.Left) ? -50f : 50f;
        showDelayTimer = 0;
        hideDelayTimer = 0;
        MoveObj.transform.localPosition = new Vector3(moveOffset, defaultPos.y, defaultPos.z);
        SetAlpha(0f);

        // A show already running makes this return early, but the delay timer zeroed above still
        // restarts its wait.
        Show(true);
    }

    private bool IsAnimationPlaying()
    {
        return isShowAnimation || isHideAnimation;
    }

    public void Show(bool animated)
    {
        // 이미 보여지는 중이라면
        if (isShowAnimation)
        {
            return;
        }

        // Starting a show cancels any hide in progress and restarts the shared timer; without
        // animation the object jumps straight to x 0 at full alpha.
        isHideAnimation = false;
        animationTimer = 0;
        showDelayTimer = 0;

        if (animated)
        {
            isShowAnimation = true;
        }
        else
        {
            MoveObj.transform.localPosition = new Vector3(0, defaultPos.y, defaultPos.z);
            SetAlpha(1f);
        }
    }

    public void Hide(bool animated)
    {
        // 이미 숨겨지는 중이라면
        if (isHideAnimation)
        {
            return;
        }

        isShowAnimation = false;
        animationTimer = 0;
        hideDelayTimer = 0;

        if (animated)
        {
            isHideAnimation = true;
        }
        else
        {
            MoveObj.transform.localPosition = new Vector3(moveOffset, defaultPos.y, defaultPos.z);
            SetAlpha(0f);
        }
    }

    void Update()
    {
        float deltaTime = Time.deltaTime;

        ShowAnimation(deltaTime);
        HideAnimation(deltaTime);
    }

    void ShowAnimation(float deltaTime)
    {
        if (!isShowAnimation)
        {
            return;
        }

        // The delay is counted from each Show call; the animation timer only advances once it has
        // passed.
        showDelayTimer += deltaTime;
        if (showDelayTimer < showDelayTime)
        {
            return;
        }

        animationTimer += deltaTime;
        if (animationTimer < animationTime)
        {
            // Sine progress is further eased by SmoothStep: at 0.1 s progress ≈ 0.707 and
            // SmoothStep gives ≈ 0.79, so with offset -50 the x is about -10.4 and alpha 0.79.
            float progress = Mathf.Sin(90f * animationTimer / animationTime * Mathf.Deg2Rad);
            float pos = Mathf.SmoothStep(moveOffset, 0f, progress);

            MoveObj.transform.localPosition = new Vector3(pos, defaultPos.y, defaultPos.z);
            SetAlpha(Mathf.SmoothStep(0f, 1f, progress));
        }
        else
        {
            MoveObj.transform.localPosition = new Vector3(0, defaultPos.y, defaultPos.z);
            SetAlpha(1f);
            animationTimer = 0;
            isShowAnimation = false;
        }
    }

    void HideAnimation(float deltaTime)
    {
        if (!isHideAnimation)
        {
            return;
        }

        hideDelayTimer += deltaTime;
        // Hide keeps waiting while the timer is at or below the delay, where Show waits only while
        // strictly below.
        if (hideDelayTimer <= hideDelayTime)
        {
            return;
        }

        animationTimer += deltaTime;
        if (animationTimer < animationTime)
        {
            float progress = Mathf.Sin(90f * animationTimer / animationTime * Mathf.Deg2Rad);
            float pos = Mathf.SmoothStep(0f, moveOffset, progress);

            MoveObj.transform.localPosition = new Vector3(pos, defaultPos.y, defaultPos.z);
            SetAlpha(Mathf.SmoothStep(1f, 0f, progress));
        }
        else
        {
            MoveObj.transform.localPosition = new Vector3(moveOffset, defaultPos.y, defaultPos.z);
            SetAlpha(0f);
            animationTimer = 0;
            isHideAnimation = false;
        }
    }

    private void SetAlpha(float alpha)
    {
        for (int i = 0; i < sprites.Length; ++i)
        {
            UIWidget sprite = sprites[i];
            // Inactive widgets are skipped and keep their alpha; widgets inactive at Awake were
            // not collected at all.
            if (!sprite.gameObject.activeSelf)
                continue;

            sprite.color = new Color(sprite.color.r, sprite.color.g, sprite.color.b, alpha);
        }
    }

    /// <summary>
    /// Side the object slides in from and out to.
    /// </summary>
    public enum MoveDir
    {
        Left = 0,
        Right,
    }
}

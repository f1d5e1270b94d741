/*
 * Slides a panel in from the left or right when the component starts, and on Hide slides it back
 * and destroys itself. Show only records the direction, so it must run before Start for that
 * direction to apply; otherwise mType keeps its default value. Update drives both slides over 0.3
 * seconds with a shared timer.
 */
using UnityEngine;

public class TutorialDialogController : MonoBehaviour 
{
    public DialogFadeType fadeType;

    public Transform moveObj;
    private Vector3 mStartPos;
    private Vector3 mTargetPos;
    private float mAnimTimer;
    private bool mIsShowAnim = false;
    private bool mIsHideAnim = false;
    private DialogFadeType mType;

    private float mAnimTime = 0.3f;

    void Start () 
    {
        UIWidget ui = moveObj.GetComponent<UIWidget>();
        Vector3 screeSize = ui == null ? NGUIMath.CalculateRelativeWidgetBounds(moveObj).size : new Vector3(ui.width, ui.height, 0);

        // For a 400 by 200 panel coming from the left: target (200, -160), start (-200, -160).
        // From the right the x signs swap. Other types do not move.
        if (mType == DialogFadeType.FromLeft)
        {
            mTargetPos = new Vector3(screeSize.x * 0.5f, -screeSize.y * 0.5f - 60, 0f);
            mStartPos = new Vector3(-screeSize.x * 0.5f, mTargetPos.y, 0f);
        }
        else if (mType == DialogFadeType.FromRight)
        {
            mTargetPos = new Vector3(-screeSize.x * 0.5f, -screeSize.y * 0.5f - 60, 0f);
            mStartPos = new Vector3(screeSize.x * 0.5f, mTargetPos.y, 0f);
        }
        else 
        {
            mTargetPos = new Vector3(0, 0, 0);
            mStartPos = mTargetPos;
        }

        mAnimTimer = 0;
        mIsShowAnim = true;
        mIsHideAnim = false;
	}

    public void Show(DialogFadeType type)
    {
        mType = type;
    }

    /// <summary>
    /// Resets the shared timer, so the slide out always runs from the target back to the start even
    /// if the slide in was cut short.
    /// </summary>
    public void Hide()
    {
        mAnimTimer = 0;
        mIsHideAnim = true;
        mIsShowAnim = false;
    }

    void Update () 
    {
        if (mIsShowAnim) 
        {
            mAnimTimer += Time.deltaTime;
            if (mAnimTimer < mAnimTime) 
            {
                moveObj.localPosition = Vector3.Lerp(mStartPos, mTargetPos, mAnimTimer / mAnimTime);
            }
            else
            {
                mIsShowAnim = false;
                moveObj.localPosition = mTargetPos;
            }
        }

        if (mIsHideAnim) 
        {
            mAnimTimer += Time.deltaTime;
            if (mAnimTimer < mAnimTime) 
            {
                moveObj.localPosition = Vector3.Lerp(mTargetPos, mStartPos, mAnimTimer / mAnimTime);
            }
            else
            {
                mIsHideAnim = false;
                moveObj.localPosition = mStartPos;
                // Destroys the whole controller object once the panel is back at its start.
                Destroy(gameObject);
            }
        }
    }
}

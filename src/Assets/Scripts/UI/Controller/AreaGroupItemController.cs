/*
 * Shows or clears the highlight sprite on an area-group tab. If Selected runs before Start, the
 * flag is stored and applied once Start has found the sprite.
 */
using UnityEngine;

public class AreaGroupItemController : MonoBehaviour {

    private UISprite mBg;

    private bool mIsSelected;

    void Start()
    {
        mBg = this.GetComponent<UISprite>();
        Selected(mIsSelected);
    }

    public void Selected(bool value)
    {
        mIsSelected = value;
        if (mBg != null)
        {
            if (mIsSelected)
            {
                mBg.spriteName = "chenghengdi";
            }
            else
            {
                mBg.spriteName = string.Empty;
            }
        }
    }
}

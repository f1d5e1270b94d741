/*
 * An edit window where the player drags and pinch-scales battle UI elements, then saves or resets
 * them. Start collects every BattleUISetupItem child and subscribes to the static touch events,
 * and OnDestroy removes the same handlers. A touch-down makes the item under the finger both the
 * dragged item and the selected item. Moves drag that item until touch-up or cancel, while pinches
 * scale the item that was selected last. Submit writes every item to PlayerPrefs and closes the
 * window with Ok, whereas Reset only restores transforms.
 */
using UnityEngine;

public class BattleUISetupController : CustomWindow
{
    private BattleUISetupItem[] mItems;

    /// <summary>
    /// The item being dragged. It is cleared when a touch ends or is cancelled.
    /// </summary>
    private BattleUISetupItem mCurrentItem;

    /// <summary>
    /// The item hit most recently. It is kept after release so that later pinches still scale it.
    /// </summary>
    private BattleUISetupItem mSelectedItem;

    /// <summary>
    /// 屏蔽NGUI的regin事件
    /// </summary>
    private bool mIsTouching;

    void Start()
    {
        mItems = GetComponentsInChildren<BattleUISetupItem>();
        OzTouchInput.Instance.Init();
        OzTouchInput.touchInputDownEvent += OnTouchInputDown;
        OzTouchInput.touchInputMoveEvent += OnTouchInputMove;
        OzTouchInput.touchInputUpEvent += OnTouchInputEnd;
        OzTouchInput.touchInputCancelEvent += OnTouchInputEnd;
        OzTouchInput.touchInputPinchEvent += OnTouchInputPinch;
    }

    /// <summary>
    /// The events are static, so handlers left attached would keep firing into this destroyed
    /// window.
    /// </summary>
    void OnDestroy()
    {
        OzTouchInput.touchInputDownEvent -= OnTouchInputDown;
        OzTouchInput.touchInputMoveEvent -= OnTouchInputMove;
        OzTouchInput.touchInputUpEvent -= OnTouchInputEnd;
        OzTouchInput.touchInputCancelEvent -= OnTouchInputEnd;
        OzTouchInput.touchInputPinchEvent -= OnTouchInputPinch;
    }

    public void OnSubmitHandler()
    {
        for (int i = 0; i < mItems.Length; i++)
        {
            mItems[i].SaveSetup();
        }
        CloseWindow(DialogState.Ok);
    }

    /// <summary>
    /// Restores the scene transforms of the BattleUIOption children without writing PlayerPrefs;
    /// the restored values are stored only if Submit follows.
    /// </summary>
    public void OnResetHandler()
    {
        BattleUIOption[] items = GetComponentsInChildren<BattleUIOption>();
        foreach (BattleUIOption item in items)
        {
            item.Reset();
        }
    }


    private void OnTouchInputDown(Vector2 pos)
    {
        if (mIsTouching)
        {
            return;
        }
        mIsTouching = true;
        // mIsTouching is true only while this block runs, and the finally clause clears it even if
        // the raycast throws. The move and end handlers are therefore skipped only during this
        // block.
        try
        {
            Ray ray = UICamera.currentCamera.ScreenPointToRay(new Vector3(pos.x, pos.y, 0));
            RaycastHit hitInfo;
            // The first item whose collider the ray hits within 10000 units wins. If no collider
            // is hit, both fields keep their previous values.
            for (int i = 0; i < mItems.Length; i++)
            {
                if (mItems[i].collider.Raycast(ray, out hitInfo, 10000f))
                {
                    mCurrentItem = mItems[i];
                    mSelectedItem = mCurrentItem;
                    mSelectedItem.Selected();
                    break;
                }
            }

            if (mSelectedItem != null)
            {
                for (int i = 0; i < mItems.Length; i++)
                {
                    if (mSelectedItem != mItems[i])
                    {
                        mItems[i].UnSelected();
                    }
                }
            }
        }
        finally
        {
            mIsTouching = false;
        }
    }

    private void OnTouchInputMove(Vector2 pos)
    {
        if (mIsTouching)
        {
            return;
        }
        if (mCurrentItem != null)
        {
            // RestrictPos returns a clamped screen point with z set to 0, and the UI camera
            // converts it to a world position.
            Vector3 v = UICamera.currentCamera.ScreenToWorldPoint(mCurrentItem.RestrictPos(pos));
            mCurrentItem.transform.position = v;
        }
    }

    private void OnTouchInputEnd(Vector2 pos)
    {
        if (mIsTouching)
        {
            return;
        }
        mCurrentItem = null;
    }

    private void OnTouchInputPinch(float d)
    {
        if (mSelectedItem != null)
        {
            // Scales the raw pinch delta down; for example, 20 becomes 0.2, which is added to each
            // scale axis.
            d *= 0.01f;
            mSelectedItem.ScaleByPinch(d);
        }
    }

}

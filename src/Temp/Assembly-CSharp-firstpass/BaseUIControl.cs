/*
 * Base for panels shown and hidden by toggling a child named "Offset". Without that child, showing
 * and hiding only call the VisiableChange hook. The hook runs before the active state changes, so
 * overrides see the old state through IsVisiable.
 */
using UnityEngine;

public class BaseUIControl : MonoBehaviour
{
    protected GameObject mOffset;
    protected Transform mTrans;
    private bool bCanVisiable = true;
    protected virtual void Awake()
    {
        mTrans = transform;
        Transform obj = mTrans.FindChild("Offset");
        if (obj == null)
        {
            bCanVisiable = false;
            return;
        }
        else
        {
            mOffset = obj.gameObject;
        }
    }
    /// <summary>
    /// 打开此界面
    /// </summary>
    public virtual void Visiable()
    {
        VisiableChange(true);
        // Activation happens only on a real change, so opening an already visible panel does not
        // toggle it again.
        if (bCanVisiable == true && IsVisiable == false)
        {
            NGUITools.SetActive(mOffset, true);
        }
    }
    /// <summary>
    /// 关闭此界面
    /// </summary>
    public virtual void UnVisiable()
    {
        VisiableChange(false);
        if (bCanVisiable == true && IsVisiable == true)
        {
            NGUITools.SetActive(mOffset, false);
        }
    }

    protected virtual void VisiableChange(bool value)
    {

    }

    protected bool IsVisiable
    {
        // Visibility is read straight from whether mOffset is active.
        get { return NGUITools.GetActive(mOffset); }
    }

}

/*
 * Base class for CustomGrid rows: CustomGrid.AddItem calls Init and then SetData on each clone.
 * The virtual hooks do nothing here, and the two cache properties look up transform and gameObject
 * once and reuse them.
 */
using UnityEngine;

/// <summary>
/// CustomGrid 列表中的一项: 由 CustomGrid.AddItem 创建, 先 Init 再 SetData
/// </summary>
public class GridItem : MonoBehaviour
{
    private Transform mTrans;
    private GameObject mGo;

    public Transform cacheTransform
    {
        get
        {
            if (mTrans == null)
            {
                mTrans = transform;
            }
            return mTrans;
        }
    }

    public GameObject cacheGameObject
    {
        get
        {
            if (mGo == null)
            {
                mGo = gameObject;
            }
            return mGo;
        }
    }

    public virtual void Init()
    {
    }

    public virtual void SetData(object data)
    {
    }

    public virtual void ClearData()
    {
    }
}

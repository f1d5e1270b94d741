/*
 * Passes the tree's fall end to the parent Tree, placing the effect ten units along this object's
 * up axis.
 */
using UnityEngine;

public class TreeEffectController : MonoBehaviour 
{
    Tree mTree;

    void Start()
    {
        mTree = transform.parent.GetComponent<Tree>();
    }

    public void OnTreeFallEnd()
    {
        if (mTree != null)
        {
            mTree.OnTreeFallEnd(transform.position + transform.up * 10);
        }
    }
}

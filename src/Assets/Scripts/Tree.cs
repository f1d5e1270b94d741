/*
 * Animated tree that falls away from a hit. OnHitPoint turns the root to face away from the
 * impact, gives adjustTree the root's earlier world rotation, and plays the "fall" animation. When
 * the fall ends, OnTreeFallEnd spawns a pooled leaf or plain effect and, if NeedDestroy is set,
 * despawns the tree four seconds later. OnReset clears the local rotations of adjustTree and the
 * animator so the tree can be reused.
 */
using UnityEngine;
using Extensions;

public class Tree : MonoBehaviour
{
    public GameObject adjustTree;
    [SerializeField]
    private bool HasLeaf = false;
    private Animator mAnimator;
    public bool NeedDestroy = true;

    void Awake()
    {
        mAnimator = GetComponentInChildren<Animator>();
    }

    public void OnReset()
    {
        adjustTree.transform.localRotation = Quaternion.identity;
        mAnimator.transform.localRotation = Quaternion.identity;
    }

    public void OnHitPoint(Vector3 pos)
    {
        pos.y = transform.position.y;
        Vector3 direction = transform.position - pos;
        // Signed angle around world up from world forward to the horizontal push direction.
        float angle = MathUtil.AngleAroundAxis(Vector3.forward, direction, Vector3.up);
        Quaternion rotate = Quaternion.AngleAxis(angle, Vector3.up);
        // The root is turned to the fall direction, and adjustTree is set back to the root's
        // earlier world rotation.
        Quaternion baklocalRotation = transform.rotation;
        transform.rotation = rotate;
        adjustTree.transform.rotation = baklocalRotation;        
        mAnimator.Play("fall");
    }

    public void OnTreeFallEnd(Vector3 effectPos)
    {
        GameObject destroyEffect = null;
        if (HasLeaf)
        {
            destroyEffect = PoolManager.Instance.SpawnObject(PoolObjectType.TreeDownLeafEffect);
        }
        else
        {
            destroyEffect = PoolManager.Instance.SpawnObject(PoolObjectType.TreeDownEffect);
        }
        destroyEffect.transform.position = effectPos;
        EffectController controller = destroyEffect.GetComponent<EffectController>();
        controller.Play();
        if (NeedDestroy)
        {
            Invoke("DestroyObjectEx", 4.0f);
        }
    }

    void DestroyObjectEx()
    {
        PoolManager.Instance.DespawnDestroyObject(this.gameObject);
    }
}

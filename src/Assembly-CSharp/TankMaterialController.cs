/*
 * Switches a tank's body, head and track renderers between three looks: their original materials,
 * a blueprint material, and a coating texture from PoolManager. Init caches the original material
 * arrays and the body's main texture once, on the first blueprint or coating call. ResetBlueprint
 * and ResetSpecialTexture restore from that cache. The part transforms are found by child lookup
 * on first access and then kept. OnResetMaterial undoes the blueprint first and the coating
 * second.
 */
using UnityEngine;

public class TankMaterialController : MonoBehaviour {
    public Texture blueprintTexture;
    private bool mIsSpecial;
    private Transform mBody;
    private Transform mHead;
    private Transform mTrack;
    private bool mIsInit = false;
    private Material[] mOriginBodyMaterials, mOriginHeadMaterials, mOriginTrackMaterials;
    private Texture mOriginBodyTexture = null;
    /// <summary>
    /// When no body child exists this returns null and leaves mBody null, so the lookup runs again
    /// on the next access.
    /// </summary>
    public Transform tankBody {
        get {
            if (mBody == null) {
                GameObject go = GameUtil.FindSubGameObject(gameObject, GameUtil.TANK_BODY);
                if (go == null)
                    return null;
                mBody = go.transform;
            }
            return mBody;
        }
    }
    public Transform tankHead {
        get {
            if (mHead == null) {
                mHead = GameUtil.FindSubGameObject(gameObject, GameUtil.TANK_HEAD).transform;
            }
            return mHead;
        }
    }
    public Transform tankTrack {
        get {
            if (mTrack == null) {
                mTrack = GameUtil.FindSubGameObject(gameObject, GameUtil.TANK_TRACK).transform;
            }
            return mTrack;
        }
    }

    /// <summary>
    /// Runs once per component. It copies the array references from renderer.materials before any
    /// swap, so the reset methods can put back exactly what each renderer held at that moment.
    /// </summary>
    void Init() {
        if (mIsInit)
            return;
        mIsInit = true;
        MeshRenderer meshRendererBody = tankBody.GetComponent<MeshRenderer>();

        mOriginBodyMaterials = new Material[meshRendererBody.materials.Length];
        for (int i = 0; i < mOriginBodyMaterials.Length; i++) {
            mOriginBodyMaterials[i] = meshRendererBody.materials[i];
        }
        // Only the first body material's texture is kept. ResetSpecialTexture applies it to every
        // body and head material and does nothing while it is null.
        mOriginBodyTexture = meshRendererBody.material.mainTexture;

        MeshRenderer meshRendererHead = tankHead.GetComponent<MeshRenderer>();
        mOriginHeadMaterials = new Material[meshRendererHead.materials.Length];
        for (int i = 0; i < mOriginHeadMaterials.Length; i++) {
            mOriginHeadMaterials[i] = meshRendererHead.materials[i];
        }

        MeshRenderer meshRendererTrack = tankTrack.GetComponent<MeshRenderer>();
        mOriginTrackMaterials = new Material[meshRendererTrack.materials.Length];
        for (int i = 0; i < mOriginTrackMaterials.Length; i++) {
            mOriginTrackMaterials[i] = meshRendererTrack.materials[i];
        }
    }

    public void OnResetMaterial() {
        ResetBlueprint();
        ResetSpecialTexture();
    }

    /// <summary>
    /// An unknown coating id leaves everything unchanged. Init runs before any texture is written,
    /// so the cached original texture is captured before it is overwritten. The track is not
    /// retextured.
    /// </summary>
    public void SetSpecialTexture(int coating) {
        Texture tex = PoolManager.Instance.GetCoating(coating);
        if (tex == null)
            return;
        Init();
        MeshRenderer meshRenderer = tankBody.GetComponent<MeshRenderer>();
        for (int i = 0; i < meshRenderer.sharedMaterials.Length; i++) {
            Material mat = meshRenderer.sharedMaterials[i];
            mat.mainTexture = tex;
        }

        MeshRenderer meshRendererHead = tankHead.GetComponent<MeshRenderer>();
        for (int i = 0; i < meshRendererHead.materials.Length; i++) {
            Material mat = meshRendererHead.materials[i];
            mat.mainTexture = tex;
        }

        // This flag is what lets ResetSpecialTexture run; without it a reset is a no-op.
        mIsSpecial = true;
    }

    public void ResetSpecialTexture() {
        if (!mIsSpecial || mOriginBodyTexture == null)
            return;

        MeshRenderer meshRenderer = tankBody.GetComponent<MeshRenderer>();
        for (int i = 0; i < meshRenderer.materials.Length; i++) {
            Material mat = meshRenderer.materials[i];
            mat.mainTexture = mOriginBodyTexture;
        }

        MeshRenderer meshRendererHead = tankHead.GetComponent<MeshRenderer>();
        for (int i = 0; i < meshRendererHead.materials.Length; i++) {
            Material mat = meshRendererHead.materials[i];
            mat.mainTexture = mOriginBodyTexture;
        }

        mIsSpecial = false;
    }

    /// <summary>
    /// Init runs before the null check, so the originals are cached even when this returns false
    /// because no blueprintTexture is assigned.
    /// </summary>
    public bool SetBluePrint() {
        Init();
        if (blueprintTexture == null)
            return false;

        Material bluePrintMat = PoolManager.Instance.tankOriginalBodyMaterial;
        // The blueprint texture is written onto the material object that PoolManager returns, and
        // that same object is then placed in every body and head slot.
        bluePrintMat.mainTexture = blueprintTexture;

        MeshRenderer meshRendererBody = tankBody.GetComponent<MeshRenderer>();

        // The array keeps the renderer's original slot count, so each submesh gets the blueprint
        // material. For example, 3 slots give 3 references to one material.
        Material[] bodyMats = new Material[meshRendererBody.materials.Length];
        for (int i = 0; i < bodyMats.Length; i++) {
            bodyMats[i] = bluePrintMat;
        }
        meshRendererBody.materials = bodyMats;
        meshRendererBody.material = bluePrintMat;

        MeshRenderer meshRendererHead = tankHead.GetComponent<MeshRenderer>();
        Material[] headMats = new Material[meshRendererHead.materials.Length];
        for (int i = 0; i < headMats.Length; i++) {
            headMats[i] = bluePrintMat;
        }

        meshRendererHead.materials = headMats;
        meshRendererHead.material = bluePrintMat;

        MeshRenderer meshRendererTrack = tankTrack.GetComponent<MeshRenderer>();
        // The track gets PoolManager's track material, not the blueprint, so tracks keep their
        // usual look.
        meshRendererTrack.material = PoolManager.Instance.tankOriginalTackMaterial;

        return true;
    }

    /// <summary>
    /// If Init has never run, the cached arrays are null and the renderers are left alone.
    /// Otherwise each cached array must hold at least one material, because element 0 is read.
    /// </summary>
    public void ResetBlueprint() {
        MeshRenderer mr1 = tankBody.GetComponent<MeshRenderer>();
        if (mOriginBodyMaterials != null) {
            mr1.materials = mOriginBodyMaterials;
            mr1.material = mOriginBodyMaterials[0];
        }

        MeshRenderer mr2 = tankHead.GetComponent<MeshRenderer>();
        if (mOriginHeadMaterials != null) {
            mr2.materials = mOriginHeadMaterials;
            mr2.material = mOriginHeadMaterials[0];
        }

        MeshRenderer mr3 = tankTrack.GetComponent<MeshRenderer>();
        if (mOriginHeadMaterials != null) {
            mr3.materials = mOriginTrackMaterials;
            mr3.material = mOriginTrackMaterials[0];
        }
    }
}

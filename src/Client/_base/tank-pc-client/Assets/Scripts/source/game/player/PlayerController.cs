/*
 * Builds a tank's model and drives how it looks and sounds. InitTankData is the entry point. It
 * reads the TankController's sync info to choose the model, adds the body collider, fire script
 * and animation link, adds a shadow and exhaust smoke for the main role, and applies the coating
 * and decal shaders. Lazily cached part transforms and per-renderer material instances support
 * most other members. The camera tag, sniper point, shadow and smoke all take positions from the
 * body's BoxCollider, so they need InitTankData to have run. Update re-places the HP bar over the
 * tank every frame.
 */
using game.main;
using game_common.net_msg;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class PlayerController : MonoBehaviour
{
    public bool isMainRole;

    /**
     * 模型对象
     */
    private PlayerModel mModel;

    /** 坦克控制器 */
    private TankController mTankCtl;
    /** 坦克物体*/
    private GameObject mTankObj;

    /** 左喷烟特效 */
    private GameObject mLeftSmoke;
    /** 右喷烟特效 */
    private GameObject mRightSmoke;

    /** 左喷烟特效控制器*/
    private EffectController mLeftSmokeEffect = null;
    /** 右喷烟特效控制器*/
    private EffectController mRightSmokeEffect = null;

    /** 坦克阴影对象 */
    private GameObject mTankShadow;

    /** 在客户端上的信息 */
    private DungeonPlayerInfo mSyncPlayerInfo
    {
        // Looks up TankController lazily, so it works even before Start runs. It returns null when
        // there is none, and SetHpBarPosition treats that as "not ready yet".
        get
        {
            if (mTankCtl == null)
            {
                mTankCtl = GetComponent<TankController>();
            }
            if (mTankCtl == null)
            {
                return null;
            }
            return mTankCtl.SyncPlayerInfo;
        }
    }

    /** 游戏对象 */
    private Transform mTransform;
    /** 车体*/
    private Transform mBody;
    /** 炮塔 */
    private Transform mHead;
    /** 履带 */
    private Transform mTrack;
    /** 开炮点 */
    private Transform mFirePoint;

    /** 材质控制器 */
    private TankMaterialController mMaterialCtl;
    /** 车体 材质 */
    private Material mBodyMaterial;
    /** 炮塔 材质 */
    private Material mHeadMaterial;
    /** 履带 材质 */
    private Material mTrackMaterial;

    public PlayerModel model
    {
        get
        {
            return mModel;
        }
    }

    /// <summary>
    /// 车体, 用于碰撞检测
    /// </summary>
    public Transform tankBody
    {
        // Found through GameUtil.FindSubGameObject and then cached; the search runs again only
        // while the cache is null. Head, track and fire point use the same pattern.
        get
        {
            if (mBody == null)
            {
                mBody = GameUtil.FindSubGameObject(this.gameObject, GameUtil.TANK_BODY).transform;
            }
            return mBody;
        }
    }

    /// <summary>
    /// 炮塔
    /// </summary>
    public Transform tankHead
    {
        get
        {
            if (mHead == null)
            {
                mHead = GameUtil.FindSubGameObject(this.gameObject, GameUtil.TANK_HEAD).transform;
            }
            return mHead;
        }
    }

    /// <summary>
    /// 履带
    /// </summary>
    public Transform tankTrack
    {
        get
        {
            if (mTrack == null)
            {
                mTrack = GameUtil.FindSubGameObject(this.gameObject, GameUtil.TANK_TRACK).transform;
            }
            return mTrack;
        }
    }

    /// <summary>
    /// 坦克开炮点
    /// </summary>
    public Transform tankFirePoint
    {
        get
        {
            if (mFirePoint == null)
            {
                mFirePoint = GameUtil.FindSubGameObject(this.gameObject, GameUtil.TANK_FIRE).transform;
            }
            return mFirePoint;
        }
    }

    /** 摄像机参考点 */
    private Transform mCameraTag;
    /// <summary>
    /// 参考对象， 用于计算摄像机坐标，和目标位置
    /// 万不可直接使用，参考对象世界坐标
    /// </summary>
    public Transform tankCameraTag
    {
        get
        {
            if (mCameraTag == null)
            {
                // Created once, on first read: a child placed above the top-front edge of the body
                // collider and parented here so it moves with the tank.
                GameObject obj = new GameObject("camera tag");
                BoxCollider box = tankBody.GetComponent<BoxCollider>();
                // Collider center (0,1,0) and size (2,2,4) give the local point (0, 1+1+0.5, 0+2)
                // = (0, 2.5, 2), which is then converted to world space.
                Vector3 pos = new Vector3(box.center.x, box.center.y + box.size.y / 2 + 0.5f, box.center.z + box.size.z / 2);
				obj.transform.position = tankBody.localToWorldMatrix.MultiplyPoint(pos);
                obj.transform.rotation = tankBody.rotation;
                obj.transform.parent = this.transform;

                mCameraTag = obj.transform;
            }
            return mCameraTag;
        }
    }

	/// <summary>
	/// 用于射线检测的点
	/// </summary>
	public Vector3 RaycastSniperPoint
	{
		get{
            // Recomputed on every read, at collider-center height, 1 unit beyond the front face. A
            // center z of 0 and size z of 4 give local z = 3. The value is also kept in
            // mSniperPoint.
            BoxCollider box = tankBody.GetComponent<BoxCollider>();
            float y = box.center.y;
            float x = box.center.x;
            float z = box.center.z + box.size.z * 0.5f + 1;
			mSniperPoint = new Vector3(x, y, z);
			return tankBody.localToWorldMatrix.MultiplyPoint(mSniperPoint);
		}
	}

    public Vector3 RaycastPoint
    {
        get
        {
            BoxCollider box = tankBody.GetComponent<BoxCollider>();
            return tankBody.localToWorldMatrix.MultiplyPoint(box.center);
        }
    }

    /// <summary>
    /// 坦克开炮方向
    /// </summary>
    public Vector3 RaycastDirection
    {
        get
        {
            Vector3 v3 = tankFirePoint.forward;
            // Dropping y keeps shots horizontal. The vector is not renormalised, so it gets
            // shorter when the fire point is pitched.
            v3.y = 0;
            return v3;
        }
    }

    /// <summary>
    /// 身体材质
    /// </summary>
    public Material tankBodyMaterial
    {
        get
        {
            if (mBodyMaterial == null)
            {
                MeshRenderer mr = tankBody.GetComponent<MeshRenderer>();
                // Assigning the shared set and then reading materials leaves this renderer with
                // its own instances in Unity, so shader and texture changes affect only this tank.
                mr.materials = mr.sharedMaterials;
                mr.material = mr.sharedMaterial;
                //对需要加光效的处理
                if (mr.materials.Length > 0)
                {
                    for (int i = 0; i < mr.materials.Length; i++)
                    {
                        Material mat = mr.materials[i];
                        // Picks the material whose name contains "cheshen"; if several match, the
                        // last one wins. With no match it falls back to the renderer's first
                        // material.
                        if (mat.name.Contains("cheshen"))
                        {
                            mBodyMaterial = mat;
                        }
                    }
                }
                if (mBodyMaterial == null)
                {
                    mBodyMaterial = mr.material;
                }
            }
            return mBodyMaterial;
        }
    }
    /// <summary>
    /// 头部材质
    /// </summary>
    public Material tankHeadMaterial
    {
        get
        {
            if (mHeadMaterial == null)
            {
                MeshRenderer mr = tankHead.GetComponent<MeshRenderer>();
                mr.materials = mr.sharedMaterials;
                mr.material = mr.sharedMaterial;
                mHeadMaterial = mr.material;
            }
            return mHeadMaterial;
        }
    }
    /// <summary>
    /// 履带材质
    /// </summary>
    public Material tankTrackMaterial
    {
        get
        {
            if (mTrackMaterial == null)
            {
                MeshRenderer mr = tankTrack.GetComponent<MeshRenderer>();
                mr.materials = mr.sharedMaterials;
                mr.material = mr.sharedMaterial;
                mTrackMaterial = mr.material;
            }
            return mTrackMaterial;
        }
    }

    /// <summary>
    /// 血条
    /// </summary>
    private HPBarController mHpBar;

    /// <summary>
    /// 坦克材质列表
    /// </summary>
    private List<Material> mMaterials = new List<Material>();

    public List<Material> GetAllMaterials()
    {
        // Built only while empty, which in practice means once. Renderers named "shadow" are
        // skipped, so the shared shadow material is never copied into per-tank instances.
        if (mMaterials.Count == 0)
        {
            List<Renderer> renders = GetAllRenders();
            for (int i = 0; i < renders.Count; i++)
            {
                Renderer rd = renders[i];
                if (rd.name == "shadow") continue;
                rd.materials = rd.sharedMaterials;
                rd.material = rd.sharedMaterial;
                for (int j = 0; j < rd.materials.Length; j++)
                {
                    mMaterials.Add(rd.materials[j]);
                }
            }
        }
        return mMaterials;
    }

    /// <summary>
    /// 重置坦克材质
    /// </summary>
    public void ResetMaterial()
    {
        // Resets _Brightness to 1 on the shared, instanced and cached materials, so whichever one
        // a renderer currently uses ends up at 1.
        List<Renderer> rds = GetAllRenders();
        for (int i = 0; i < rds.Count; i++)
        {
            Renderer rd = rds[i];
            foreach (Material mat in rd.sharedMaterials)
            {
                mat.SetFloat("_Brightness", 1.0f);
            }
            foreach (Material mat in rd.materials)
            {
                mat.SetFloat("_Brightness", 1.0f);
            }
        }
        List<Material> mats = GetAllMaterials();
        for (int i = 0; i < mats.Count; i++)
        {
            mats[i].SetFloat("_Brightness", 1.0f);
        }
    }

    /** 坦克上的所有渲染组件*/
    private List<Renderer> mRenders = new List<Renderer>();
    /// <summary>
    /// 获取坦克渲染组件
    /// </summary>
    /// <returns></returns>
    private List<Renderer> GetAllRenders()
    {
        // Filled once from mTankObj. Before InitTankData creates the model the list stays empty,
        // so SetVisible and ResetMaterial do nothing.
        if (mRenders.Count == 0 && mTankObj != null)
        {
            MeshRenderer[] mrs = mTankObj.GetComponentsInChildren<MeshRenderer>();
            mRenders.AddRange(mrs);
        }
        return mRenders;
    }

    public void SetVisible(bool value)
    {
        List<Renderer> rds = GetAllRenders();
        for (int i = 0; i < rds.Count; i++)
        {
            Renderer rd = rds[i];
            rd.enabled = value;
        }
    }

    private bool mIsShowEdge = false;
    public void ShowEdge(bool bShowEdge)
    {
        // Repeated calls with the same state skip the shader lookups. The flag starts false, so
        // ShowEdge(false) before any ShowEdge(true) changes nothing.
        if (mIsShowEdge == bShowEdge)
        {
            return;
        }
        mIsShowEdge = bShowEdge;
        int coatId = mSyncPlayerInfo.tankdata.type_curcoating;
        int decalId = mSyncPlayerInfo.tankdata.type_cursign;
        string shaderName = GameUtil.GetTankShaderName(coatId, decalId, bShowEdge);
        Shader sr = Shader.Find(shaderName);
        tankBodyMaterial.shader = sr;
        tankHeadMaterial.shader = sr;

        StringBuilder sb = new StringBuilder();
        // The track shader is either "Tank/Normal" or "Tank/NormalEdge".
        sb.Append("Tank/Normal");
        if (bShowEdge)
        {
            sb.Append("Edge");
        }
        tankTrackMaterial.shader = Shader.Find(sb.ToString());
    }

    private Vector3 mSniperPoint;
    private PlayerAnimationController mAnimCtl;

    public void PlayStart()
    {
        if (mAnimCtl != null)
        {
            mAnimCtl.OnStart();
        }
    }

    public void PlayStop()
    {
        if (mAnimCtl != null)
        {
            mAnimCtl.OnStop();
        }
    }

    public void PlayFire()
    {
        if (mAnimCtl != null)
        {
            mAnimCtl.OnFire();
        }
        if (isMainRole)
        {
            SoundManager.Instance.PlayMyFire();
            CameraSmoothFollow.Instance.ShootEffect = true;
        }
        else
        {
            SoundManager.Instance.PlayFire(mTransform.position);
        }
    }

    public void PlayMove()
    {
        if (isMainRole)
        {
            SoundManager.Instance.PlayMove();

            //播放喷烟特效
            PlaySmokeEffect();
        }
    }

    public void OnHitted(uint attackID, uint hitType)
    {
        // Hit reactions play only on the local player's own tank, or on tanks the local player has
        // hit.
        if (this.isMainRole || attackID == PlayerData.instance.playerId)
        {
            mAnimCtl.OnHit(attackID, hitType);
        }
    }

	//播放喷烟特效
	private void PlaySmokeEffect()
	{
        // Only the main role's tank gets smoke emitters, from InitTankSmoke. The null checks cover
        // calls made before InitTankData.
        if (!isMainRole)
        {
            return;
        }
		if (mLeftSmokeEffect != null) {
            mLeftSmokeEffect.Play (null);
		}
		if (mRightSmokeEffect != null) {
            mRightSmokeEffect.Play (null);
		}
	}

	//停止播放喷烟特效
	public void StopSmokeEffect()
	{
		if (mLeftSmokeEffect != null) {
            mLeftSmokeEffect.Stop(false);
		}
		if (mRightSmokeEffect != null) {
            mRightSmokeEffect.Stop(false);
		}
	}

    public void UpdateTrackAnim(float forwardSpeed, float moveDir)
    {
        mAnimCtl.UpdateTrackAnim(forwardSpeed, moveDir);
    }

    void Awake()
    {
        mTransform = transform;
        mTransform.position = Vector3.zero;
    }

    void Start()
    {
        if (mTankCtl == null)
        {
            mTankCtl = GetComponent<TankController>();
        }
    }

    void Update()
    {
        SetHpBarPosition();
    }

    void OnDestroy()
    {
        if (mHpBar != null)
        {
            GameObject.Destroy(mHpBar.gameObject);
            mHpBar = null;
        }
    }

    private void SetHpBarPosition()
    {
        if (mHpBar == null)
        {
            return;
        }

        // The bar is hidden when any of these holds. It also starts hidden, because mMainCamera is
        // set only at the end of InitTankData.
        if ((mSyncPlayerInfo == null) ||                            //先于同步信息初始化
            mSyncPlayerInfo.state == TankController.StateDead ||    //死亡状态
            !mTankCtl.Visible ||                                    //不可见状态
            mMainCamera == null ||                                  //main 摄像机为空的时候
            UICamera.currentCamera == null)                         //ui 摄像机为空的时候 
        {
            mHpBar.Hide();
        }
        else
        {
            Vector3 forward = mMainCamera.gameObject.transform.TransformDirection(Vector3.forward);

            Vector3 v3 = transform.position - mMainCamera.transform.position;

            // A positive dot product means the tank is in front of the camera. Behind it, the
            // screen projection would be mirrored, so the bar is hidden instead.
            if (Vector3.Dot(forward, v3) > 0)
            {
                // Anchored 3 units above the tank's pivot and projected through the screen into UI
                // camera space. z is cleared so the bar stays on the UI plane.
                Vector3 nguiPos = mMainCamera.WorldToScreenPoint(transform.position + Vector3.up * 3);

                nguiPos = UICamera.currentCamera.ScreenToWorldPoint(nguiPos);
                nguiPos.z = 0;
                mHpBar.Show(nguiPos);
                // Fraction of hp remaining; for example, 300 hp out of 1200 max gives 0.25.
                float rate = ((float)mSyncPlayerInfo.hp) / ((float)mSyncPlayerInfo.tankdata.maxhp);
                mHpBar.SetHp(rate);
            }
            else
            {
                mHpBar.Hide();
            }
        }
    }

    //获取坦克模型并初始化
    public void InitTankData(GameObject hpBar)
    {
        // The HP bar is optional. Its first placement here hides it, because the main camera is
        // not yet assigned.
        if (hpBar != null)
        {
            mHpBar = hpBar.GetComponent<HPBarController>();
            mHpBar.InitPlayerInfo(mSyncPlayerInfo);
            SetHpBarPosition();
        }

        // Needs the sync info to exist, since the model type comes from tankdata.
        mTankObj = PoolManager.Instance.CreateTank(mSyncPlayerInfo.tankdata.type);
        mTankObj.transform.parent = mTransform;
        mTankObj.transform.position = Vector3.zero;

        TankPhysicsDef phy = mTankObj.GetComponentInChildren<TankPhysicsDef>();
        // The Rigidbody comes from the TankController's hierarchy. It takes its mass from the
        // model's TankPhysicsDef only when both are found.
        Rigidbody rb = mTankCtl.GetComponentInChildren<Rigidbody>();
        if (phy != null && rb != null)
        {
            rb.mass = phy.Mass;
        }

        mMaterialCtl = mTankObj.GetComponent<TankMaterialController>();

        // The camera tag, sniper point, shadow and smoke all read this collider's center and size,
        // so it must be added before InitTankShadow and InitTankSmoke run.
        tankBody.gameObject.AddComponent<BoxCollider>();
        if (tankTrack.gameObject.GetComponent<MaterialAnimtion>() == null)
        {
            tankTrack.gameObject.AddComponent<MaterialAnimtion>();
        }
        //开火座标添加开炮脚本， 鼠标点击或者游戏发送开炮消息时调用
        tankFirePoint.gameObject.AddComponent<FireBulletController>();
        // Resets the fire point to world identity rotation after the script is attached.
        tankFirePoint.gameObject.transform.rotation = Quaternion.identity;

        //添加动画控制
        mAnimCtl = GetComponent<PlayerAnimationController>();
        //添加模型数据
        mModel = new PlayerModel();

        if (isMainRole)
        {
            tankBody.gameObject.AddComponent<TankTrailController>();

            //添加坦克阴影
            InitTankShadow();
            //添加喷烟特效
            InitTankSmoke();
        }

        InitCoatingAndDecal();

        mMainCamera = CameraSmoothFollow.GetMainCamera();
    }

    private void InitCoatingAndDecal()
    {
        int coatId = mSyncPlayerInfo.tankdata.type_curcoating;
        int decalId = mSyncPlayerInfo.tankdata.type_cursign;
        //初始化材质
        Coat cq = CoatManager.instance.GetCoatByType(coatId);
        // An unknown coat or a special coat builds the shader with coat id 0 and gets no coating
        // texture. Special coats get their texture through SetSpecialTexture instead. For example,
        // a normal coat 5 keeps curCoatId 5 and loads coating texture 5.
        bool special = false;
        if (cq != null)
        {
            special = cq.IsSpecial();
        }
        int curCoatId = coatId;
        if (cq == null || special)
        {
            curCoatId = 0;
        }

        string shaderName = GameUtil.GetTankShaderName(curCoatId, decalId, false);
        Shader sr = Shader.Find(shaderName);
        tankBodyMaterial.shader = sr;
        tankHeadMaterial.shader = sr;

        if (curCoatId > 0)
        {
            mMaterialCtl.ResetSpecialTexture();

            Texture coating = PoolManager.Instance.GetCoating(coatId);
            tankBodyMaterial.SetTexture("_CoatingTex", coating);
            tankHeadMaterial.SetTexture("_CoatingTex", coating);
        }
        if (special)
        {
            mMaterialCtl.SetSpecialTexture(coatId);
        }
        // The decal texture is applied only for positive ids.
        if (decalId > 0)
        {
            Texture decal = PoolManager.Instance.GetDecal(decalId);
            tankBodyMaterial.SetTexture("_DecalTex", decal);
            tankHeadMaterial.SetTexture("_DecalTex", decal);
        }
    }

    /// <summary>
    /// Loaded once from Resources and shared by every tank's shadow. It is named "shadow", the same
    /// name GetAllMaterials skips.
    /// </summary>
    private static Material msTankShadowMat = null;
    private void InitTankShadow()
    {
        mTankShadow = new GameObject();
        mTankShadow.name = "TankShadow";
        mTankShadow.transform.parent = tankBody;
        mTankShadow.transform.localScale = new Vector3(1.44f, 2.28f, 1);
        BoxCollider box = tankBody.GetComponent<BoxCollider>();
        // The shadow sits 0.5 above the collider's bottom face at its center. Its mesh spans half
        // the collider's depth and half its width.
        Vector3 pos = new Vector3(box.center.x, box.center.y - box.size.y / 2 + 0.5f, box.center.z);
        mTankShadow.transform.position = tankBody.localToWorldMatrix.MultiplyPoint(pos);
        mTankShadow.transform.localEulerAngles = new Vector3(-90, -90, 0);
        mTankShadow.AddComponent<MeshFilter>().sharedMesh = GameUtil.CreateMesh(box.size.z / 2, box.size.x / 2);
        //不设置材质， 则粒子特效不展示
        if (msTankShadowMat == null)
        {
            msTankShadowMat = Resources.Load<Material>("Tank/shadow");
            msTankShadowMat.name = "shadow";
        }
        MeshRenderer mrd = mTankShadow.AddComponent<MeshRenderer>();
        mrd.name = "shadow";
        mrd.sharedMaterial = msTankShadowMat;
    }

    private void InitTankSmoke()
    {
        BoxCollider box = tankBody.GetComponent<BoxCollider>();
        // Smoke sits at the two rear corners: 0.2 above the bottom face and 0.5 in from the back
        // face. With center (0,1,0) and size (2,2,4) this gives y = 0.2, z = -1.5 and x = ±1.
        float y = (box.center.y - box.size.y / 2) + 0.2f;
        float xr = box.center.x + (box.size.x / 2);
        float z = box.center.z - box.size.z / 2 + 0.5f;

        mLeftSmoke = Instantiate(PoolManager.Instance.SmokePfb) as GameObject;
        mLeftSmoke.name = "LeftSmoke";
        mLeftSmoke.transform.parent = tankBody;
        Vector3 lp = new Vector3(box.center.x - (box.size.x / 2), y, z);
		mLeftSmoke.transform.position = tankBody.localToWorldMatrix.MultiplyPoint(lp);
        mLeftSmokeEffect = mLeftSmoke.GetComponent<EffectController>();

        mRightSmoke = Instantiate(PoolManager.Instance.SmokePfb) as GameObject;
        mRightSmoke.name = "RightSmoke";
        mRightSmoke.transform.parent = tankBody;
        Vector3 rp = new Vector3(box.center.x + (box.size.x / 2), y, z);
		mRightSmoke.transform.position = tankBody.localToWorldMatrix.MultiplyPoint(rp);
        mRightSmokeEffect = mRightSmoke.GetComponent<EffectController>();
    }

    /** 摄像机 */
    private Camera mMainCamera;
    
}

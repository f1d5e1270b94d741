/*
 * Drives the main game camera: it follows a tank from behind, shows a focus target for a few
 * seconds, or switches to a narrow-FOV sniper view at a point supplied by a PlayerController. The
 * static GetMainCamera and Instance locate or build the tagged camera and the component on it.
 * SetTarget, SetFocusTarget, ToggleSniper, ClearSniper and Reset switch mMode and the followed
 * transform. Update counts down the focus time, applies the shoot kick and the shake, and shrinks
 * distance and height when geometry blocks the view. Follow, called with a delta, moves the camera
 * toward the spot those values describe, and Start must run before any setter because they write
 * through mTransform.
 */
using UnityEngine;

public class CameraSmoothFollow : MonoBehaviour {

	public enum CameraMode
	{
		Normal,                    //默认跟随模式
		Focus,                     //地图中心跟随模式
		Sniper,                    //狙击镜模式
	}
	
	//共享的摄像机对象
	private static Camera mCamera;
	//单例对象
	private static CameraSmoothFollow _instance;
	
	//射击效果开关
	public bool ShootEffect = false;
	//当前摄像机模式
	private CameraMode mMode = CameraMode.Normal;
	//摄像机中心对象
	private Transform mTransform;
	//抖动效果值
	private float mShakeValue;
	
	//距离
	private float distance = 11.0f;
	//高度
	private float height = 2.0f;
	//距离变化的速度
	private float mDistanceDamping = 5.0f;
	//抖动的幅度
	private float mShakeAmount = 0.5f;
	//抖动衰减因子
	private float mDecreaseFactor = 0.75f;
	
	//默认原始位置
	private Vector3 defaultPos;
	//默认距离和高度
	private float defaultDistance;
	private float defaultHeight;
	
	private TankController mTargetTank;			//当前跟随的坦克
	/// <summary>
	/// Set only by SetTarget; Reset copies it back into mTargetTank when a focus or sniper view
	/// ends.
	/// </summary>
	private TankController mRealTargetTank;
	
	private Transform mTarget;				//当前跟随的目标
	/// <summary>
	/// The target given to SetTarget, which Reset restores into mTarget after a focus or sniper
	/// session.
	/// </summary>
	private Transform mRealTarget;
	private Transform mFocusTarget;
	/// <summary>
	/// Seconds left in focus mode: SetFocusTarget sets 5, and Update subtracts frame time until it
	/// reaches zero, then calls Reset.
	/// </summary>
	private float mFocusTimer;
	
	/// <summary>
	/// Both values are static and are only read when ToggleSniper or ClearSniper runs, so changing
	/// them affects the next switch, not the current view.
	/// </summary>
	public static float NormalCameraFieldOfView = 60f;
	public static float SniperCameraFieldOfView = 15f;
	
	private PlayerController mPlayerCtl;		//需要狙击的玩家
	private Vector3 mSniperLookAt;			//摄像机观察的点
	private TankController mSniperTargetTank;	//狙击瞄准到的目标
	//狙击目标进准星时通知摄像机是否居中
	private bool mIsSniperCenter = false;

    /// <summary>
    /// Raised with true by ToggleSniper on entering sniper mode and with false by ClearSniper on
    /// leaving it.
    /// </summary>
    public static event CameraModelChangeHandler OnCameraModelChange;

    public delegate void CameraModelChangeHandler(bool isSniper);

	/// <summary>
	/// 获取主摄像机
	/// </summary>
	public static Camera GetMainCamera ()
	{
		// The search runs only while nothing is cached and takes the first camera that is not on
		// layer 12 and carries the main-camera tag.
		if(mCamera == null)
		{
			Camera[] cameras = (Camera[])Resources.FindObjectsOfTypeAll(typeof(Camera));
			foreach(Camera cam in cameras)
			{
				if(cam != null && cam.gameObject.layer != 12 && cam.tag == GameUtil.TAG_MAIN_CAMERA) 
				{
					//赋值
					mCamera = cam;
					break;
				}
			}
		}
		// When nothing matches, a new camera is built with the same tag and a CameraSmoothFollow,
		// so Instance finds the component on a created camera.
		if(mCamera == null)
		{
			mCamera = new GameObject("Main Camera").AddComponent<Camera>();
			mCamera.gameObject.AddComponent<GUILayer>();
			mCamera.gameObject.AddComponent<AudioListener>();
			mCamera.gameObject.AddComponent<CameraSmoothFollow>();
			mCamera.tag = GameUtil.TAG_MAIN_CAMERA;
			mCamera.depth = -1;
			//设置camera fov和clip plane
			mCamera.fieldOfView = 60f;
			mCamera.farClipPlane = 1000;
			mCamera.nearClipPlane = 0.3f;
			
		}
		return mCamera;
	}

    /// <summary>
    /// 摄像机的单例对象
    /// </summary>
    public static CameraSmoothFollow Instance
    {
        get
        {
            if (_instance == null)
            {
                // If the found camera has no CameraSmoothFollow, GetComponent yields null and the
                // lookup repeats on the next access.
                Camera tCamera = GetMainCamera();
                _instance = tCamera.GetComponent<CameraSmoothFollow>();
            }
            return _instance;
        }
    }

    /// <summary>
    /// 摄像机被销毁时触发
    /// </summary>
    private void OnDestroy()
    {
        // Clearing the static singleton makes the next Instance access look the camera up again
        // instead of returning a destroyed component.
        _instance = null;
        mTargetTank = null;
        mRealTargetTank = null;
        mTarget = null;
        mRealTarget = null;
        mFocusTarget = null;
        mPlayerCtl = null;
        mSniperTargetTank = null;
    }
	
	//判断是否狙击模式
	public bool IsSniper
	{
	    get { return mMode == CameraMode.Sniper; }
	}
	
	public bool IsFocusTarget
	{
	    get{ return mMode == CameraMode.Focus;}
	}
	
	public TankController TargetTank
	{
	    get { return mTargetTank; }
	}
	
	public TankController SniperTargetTank
	{
	    get { return mSniperTargetTank; }
	}
	
	//狙击目标是否居中
	public bool SniperCenter
	{
	    get { return mIsSniperCenter; }
	}
	
	//设置是否狙击模式
	public void ToggleSniper (PlayerController player)
	{
		// Acts as a toggle: in sniper mode it leaves through ClearSniper; otherwise it enters
		// sniper mode, unless a focus view is running, in which case the call does nothing.
		if(IsSniper){
			ClearSniper();
		}else{
			if(IsFocusTarget) return;
			
			//修改camera fov
			GetMainCamera().fieldOfView = SniperCameraFieldOfView;
			
			mMode = CameraMode.Sniper;
			//通过raycast方式得到的目标对象
			mPlayerCtl = player;
			// The camera jumps straight to the ray origin and looks one unit along the ray until
			// UpdateSniperPosition supplies a hit.
			mTransform.position = mPlayerCtl.RaycastSniperPoint;
			//射出的方向
			mSniperLookAt = mPlayerCtl.RaycastSniperPoint + mPlayerCtl.RaycastDirection;
			if(null != OnCameraModelChange)
				OnCameraModelChange(IsSniper);
		}
	}
	
	//设置狙击对象
	public void UpdateSniperPosition(Vector3 pos,TankController targetTank, bool sniperCenter)
	{
		//当前不是狙击模式直接返回
		if(!IsSniper) return;
		// A zero vector means no hit, so the look point snaps back to one unit along the ray. A
		// hit is approached by 5 × deltaTime of the gap, about 8% per frame at 60 fps. A hit
		// exactly at the world origin is therefore handled as no hit.
		if(Mathf.Approximately(pos.sqrMagnitude, 0))
		{
			//没有获取到目标相交点, 设定为射出点射出方向
			mSniperLookAt = mPlayerCtl.RaycastSniperPoint + mPlayerCtl.RaycastDirection;
		}
		else
		{
			//获取到目标相交点
			mSniperLookAt = Vector3.Lerp(mSniperLookAt, pos, 5 * Time.deltaTime);
		}
		mSniperTargetTank = targetTank;
		//true: 居中， false: 不居中
		mIsSniperCenter = sniperCenter;
	}
	
	/// <summary>
	/// 清空狙击模式
	/// </summary>
	public void ClearSniper ()
	{
		//不是狙击模式，直接返回
		if(!IsSniper) return;
		//修改camera fov
		GetMainCamera().fieldOfView = NormalCameraFieldOfView;
		
		// Reset restores the real target and normal mode before the event fires, so listeners see
		// IsSniper as false.
		Reset();
		mIsSniperCenter = false;
		mPlayerCtl = null;
		mSniperTargetTank = null;
		if(null != OnCameraModelChange)
			OnCameraModelChange(IsSniper);
	}
	
	public void SetFocusTarget(Transform target, TankController focusTank)
	{
		// Leaves sniper mode first; the focus transform replaces mTarget but not mRealTarget, so
		// Reset later returns to the real target.
		ClearSniper();
		mTarget = target;
		mTargetTank = focusTank;
		mFocusTarget = target;
		mMode = CameraMode.Focus;
		//跟随显示5秒
		mFocusTimer = 5.0f;
	}
	
	//动态设置要跟随的目标以及相对目标的位置及其当前方位角
	public void SetTarget(Transform target, TankController tank)
	{
		ClearSniper();
		mTarget = target;
		mRealTarget = target;
		mTargetTank = tank;
		mRealTargetTank = tank;
		mMode = CameraMode.Normal;
		
		// Places the camera at once, without lerp, distance units behind the target's yaw and
		// height units up; a target at the origin facing +Z gives (0, 2, -11) with the defaults.
		Vector3 tPos = mTarget.position;
		Quaternion tRotation = Quaternion.Euler (0, mTarget.eulerAngles.y, 0);
		Vector3 tPosition = tPos - (tRotation * Vector3.forward * distance);
		tPosition.y += height;
		mTransform.position = tPosition;
		mTransform.LookAt(mTarget);
		defaultPos = tPosition;
	}
	
	//恢复跟随目标
	public void Reset()
	{
		mFocusTimer = 0.0f;
		mFocusTarget = null;
		mTarget = mRealTarget;
		mTargetTank = mRealTargetTank;
		mMode = CameraMode.Normal;
		// With no real target, the mode fields are reset but the camera stays where it is.
		if(mTarget == null) return;
		
		Vector3 tPos = mTarget.position;
		Quaternion tRotation = Quaternion.Euler (0, mTarget.eulerAngles.y, 0);
		// Starts 3 units further back than SetTarget does, so later Follow calls pull the camera
		// in from there.
		Vector3 tPosition = tPos - (tRotation * Vector3.forward * (distance + 3));
		tPosition.y += height;
		mTransform.position = tPosition;
		mTransform.LookAt(mTarget);
		defaultPos = tPosition;
	}
	
	//开始抖动
	public void BeginShake(float factor)
	{
		// A new shake is ignored while one is still running; the value drops by
		// GameManager.GetDeltaTime() × 0.75 each frame, so if that delta is in seconds, factor 1.5
		// shakes for two seconds.
		if(mShakeValue > 0) return;
		mShakeValue = factor;
	}
	
	void Start () {
		//获取中心对象
		mTransform = transform;
		// The starting distance and height are the values UpdateCheckViewCollider restores when
		// the view is clear.
		defaultDistance = distance;
		defaultHeight = height;
	}
	
	void Update () {
		//跟随目标如果为空，直接返回
		if(mTarget == null) return;
		if(IsFocusTarget)
		{
			// When the timer runs out, Reset switches back to the real target; if there is none,
			// the frame stops here.
			if(mFocusTimer > 0)
			{
				mFocusTimer -= Time.deltaTime;
			}
			else
			{
				mFocusTimer = 0f;
				mFocusTarget = null;
				Reset();
				if(mTarget == null) return;
			}
		}
		//射击效果
		if(ShootEffect)
		{
			// A one-frame flag: in sniper view the camera is kicked 5 units along the ray and 1.5
			// up, and Follow pulls it back; outside sniper view the flag is only cleared.
			if(IsSniper)
			{
				mTransform.position += mPlayerCtl.RaycastDirection * 5 + Vector3.up * 1.5f;
			}
			ShootEffect = false;
		}
		
		//进行震动摄像头
		if(mShakeValue > 0)
		{
			// A random offset inside a unit sphere, flattened vertically to a tenth and scaled by
			// 0.5, is added each frame and never subtracted, so Follow's lerp is what brings the
			// camera back.
			Vector3 tShake = Random.insideUnitSphere;
			tShake.y *= 0.1f;
			mTransform.localPosition += tShake * mShakeAmount;
			
			mShakeValue -= GameManager.GetDeltaTime() * mDecreaseFactor;
		}
		
		//检测和更新摄像机到目标点向量上的障碍物
		UpdateCheckViewCollider();
	}
	
	/// <summary>
	/// 摄像机跟随
	/// </summary>
	public void Follow(float fDelta)
	{
		//放到枪管中
		if(IsSniper)
		{
			// The camera eases toward the ray origin by mDistanceDamping × fDelta of the gap per
			// call, for example 5 × 0.02 = 10%.
			mTransform.position = Vector3.Lerp(mTransform.position, mPlayerCtl.RaycastSniperPoint,mDistanceDamping*fDelta);
			
			//使得摄像机位置位于视点目标的前方
			Vector3 tLook = mSniperLookAt - mTransform.position;
			// A negative dot product means the look point lies behind the camera along the ray, so
			// the camera moves onto that point, 0.3 above it, and faces along the ray instead.
			if(Vector3.Dot(mPlayerCtl.RaycastDirection, tLook) < 0)
			{
				mTransform.position = mSniperLookAt + Vector3.up * 0.3f;
				mTransform.LookAt(mTransform.position + mPlayerCtl.RaycastDirection);
			}
			else
			{
				mTransform.LookAt(mSniperLookAt);	
			}
			return;
		}
		// Outside sniper mode, mTarget must be set before Follow is called.
		Vector3 tPoint = Vector3.zero;
		// Focus mode negates the yaw. For a target at yaw 90 the normal view sits on its -X side,
		// behind it, while the focus view sits on its +X side, in front of it; at yaw 0 or 180
		// both give the same spot.
		if(IsFocusTarget)
		{
			Quaternion tRotation = Quaternion.Euler (0, -mTarget.eulerAngles.y, 0);
			tPoint = tRotation * Vector3.forward;
		}
		else
		{
			Quaternion tRotation = Quaternion.Euler (0, mTarget.eulerAngles.y, 0);
			tPoint = tRotation * Vector3.forward;
		}
		
		Vector3 tPos = mTarget.position;
		// defaultPos is the unobstructed spot from defaultDistance and defaultHeight, while the
		// camera heads for the spot from distance and height, which UpdateCheckViewCollider may
		// have shortened.
		defaultPos = tPos - (tPoint * defaultDistance);
		defaultPos.y += defaultHeight;
		Vector3 tMovePos = tPos - (tPoint * distance);
		tMovePos.y += height;
		
		mTransform.position = Vector3.Lerp(mTransform.position,tMovePos,mDistanceDamping*fDelta);			
		mTransform.LookAt(tPos);
	}
	
	/// <summary>
	/// 判断一个点是否在摄像机视野内
	/// </summary>
	public static bool CheckEffectByViewPos(Vector3 vDisplayPoint, GameObject target)
	{
		Camera tCamera = GetMainCamera();
		Vector3 vView = tCamera.WorldToViewportPoint(vDisplayPoint);
		// The point must be in front of the camera, with viewport x and y within 0..1; for
		// example, (0.5, 0.5, 10) passes and (1.2, 0.5, 10) fails.
		if (vView.z >= 0 && vView.x >= 0 && vView.x <= 1 && vView.y >= 0 && vView.y <= 1)
		{
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// 判断是否该显示效果
	/// </summary>
	/// <returns>
	/// The show effect.
	/// </returns>
	/// <param name='vDisplayPoint'>
	/// 角色坐标点
	/// </param>
	/// <param name='target'>
	/// 角色
	/// </param>
	public static bool CheckShowEffect(Vector3 vDisplayPoint, GameObject target)
	{
		Camera tCamera = GetMainCamera();
		//两步，检测是否在视野范围内，检测是否被遮挡
		//重视野检测
		Vector3 vView = tCamera.WorldToViewportPoint(vDisplayPoint);
		// Off-screen points fall through to the final true, as do rays that hit nothing; only a
		// visible point with a blocking collider returns false.
		if (vView.z >= 0 && vView.x >= 0 && vView.x <= 1 && vView.y >= 0 && vView.y <= 1)
		{
			//重遮罩检测，检测建筑对它的遮罩，只要发生碰撞的是其他不是摄像机，都是被遮住了
			Vector3 vCenter = tCamera.transform.position;
			Vector3 vLineCenter = vDisplayPoint - vCenter;
			RaycastHit tRaycastHit;
			LayerMask tMask = 9476;
			// The mask is inverted, so its layers are skipped. The ray has no length limit, so
			// hits beyond the point are filtered out by the distance comparison that follows.
			if (Physics.Raycast(vCenter, vLineCenter, out tRaycastHit, float.PositiveInfinity, ~tMask))
			{
				// A hit at or past the point's own distance cannot hide it.
				if((tRaycastHit.point - vCenter).magnitude >= vLineCenter.magnitude)
				{
					return true;
				}
				if(null != target)
				{
					// A hit on the target or on any of its children counts as seeing it.
					if(tRaycastHit.transform.IsChildOf(target.transform) || tRaycastHit.transform == target.transform)
					{
						return true;
					}
				}
				return false;
			}
		}
		return true;
	}
	
	/// <summary>
	/// 检测和摄像机到目标点视线之间是否有障碍物，如果有修改摄像机的位置到检测点，如果没有则回复摄像机到默认的
	/// 位置
	/// </summary>
	private void UpdateCheckViewCollider()
	{
		//只检测环境中的可视对象
		LayerMask tMask = 8448;
		// Casts from the target toward the unobstructed camera spot, skipping the inverted mask's
		// layers and stopping at that spot's distance.
		RaycastHit hit;
		//获取当前跟随的目标点
		Vector3 center = mTarget.position;
		//从目标点指向摄像机，如果碰到障碍，停止
		float len = Vector3.Distance(defaultPos, center);
		//计算法向量，从目标到摄像机
		Vector3 normal = defaultPos - center;
		//让法向量长度初始化为1
		normal.Normalize();
		
		//检测碰撞
		if(Physics.Raycast(center, normal, out hit, len, ~tMask))
		{	
			//获取碰撞点的向量
			Vector3 point = hit.point;
			// On a hit, height becomes the hit's height above the target and distance its
			// horizontal distance: a target at (0,0,0) and a hit at (0,1,-5) give height 1 and
			// distance 5.
			height = point.y - center.y;
			//到摄像机改变高度
			point.y = center.y;
			//改变摄像机的距离
			distance = Vector3.Distance(point, center);
		}
		else
		{
			// With a clear line, the values from Start come back and Follow eases the camera out
			// again.
			distance = defaultDistance;
			height = defaultHeight;
		}
	}
}

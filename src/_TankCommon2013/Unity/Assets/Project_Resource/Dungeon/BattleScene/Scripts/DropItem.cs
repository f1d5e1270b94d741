/*
 * Controls one pickup item on the ground: its drop, its idle spin, its timed expiry and its
 * removal. StartDrop stores the item info. For types up to 4 it hides the item while a pooled
 * Parachute descends, revealing it at the landing point through onDropDown; higher types appear at
 * once. Update spins the model and, when data.time is positive, counts the lifetime, blinks during
 * the last 10 seconds and then removes the item. Removal goes through PickupDropItem, which
 * notifies the pickup callback before returning the object to the pool.
 */
using UnityEngine;
using game_common.net_msg;

public class DropItem : MonoBehaviour
{
	public delegate void DropItemPickup(Transform item);
	
	public uint type;
	[HideInInspector]
	public Vector3 dropDownPosition;
	[HideInInspector]
	public PickItemInfo data;
		
	private Transform 			mTransform;
	private DropItemPickup		pickupHandler;
	private Parachute			mParachute = null;
	
	private bool				mIsStartDrop = false;
	private float				mDropTimer = 0f;
	
	private bool				mIsDisappearEffect = false;
	private float				mDisappearTimer = 0f;
	
	[SerializeField]
	private MeshRenderer		mRenderObj;
	[SerializeField]
	private Transform			mRotateObj;
	
	void Awake()
	{
		mTransform = transform;
		// When no renderer is assigned in the Inspector, the first child MeshRenderer is used both
		// for brightness and as the object that spins.
		if (mRenderObj == null)
		{
			mRenderObj = GetComponentInChildren<MeshRenderer>();
			mRotateObj = mRenderObj.transform;			
		}
				
		BoxCollider boxcollider = GetComponent<BoxCollider>();
		if (boxcollider == null)
			boxcollider = gameObject.AddComponent<BoxCollider>();
		
		// A trigger collider lets tanks pass through the item while contact is still reported
		// through trigger events.
		boxcollider.isTrigger = true;
	}
	
	void OnDestroy()
	{
		if(mParachute != null)
		{
			mParachute.ClearDrop();
			mParachute = null;
		}
	}
	
	// 需要在该物件被目标坦克碰撞时调用
	public void SetPickCallback(DropItemPickup handler)
	{
		pickupHandler = handler;
	}

	public void StartDrop(PickItemInfo data, Vector3 downPos, DropItemPickup pickupCallback)
	{
		this.data = data;
		GameUtil.SetLayer(gameObject, 13);
		
		pickupHandler = pickupCallback;
		dropDownPosition = downPos;
		// The landing height is set to 1 whatever height the given position has.
		dropDownPosition.y = 1f;
		
		mIsStartDrop = true;
		mDropTimer = 0;
		mIsDisappearEffect = false;
		mDisappearTimer = 0;
		// Blink state and brightness are reset so a pooled item reused after blinking starts fully
		// lit.
		SetBrightness(1);
				
		if (this.data.type > 4)	// 大区内道具没有降落伞
		{
			onDropDown();
		}
		else
		{
			gameObject.SetActive(false);
			
			GameObject parachuteObj = PoolManager.Instance.SpawnObject(PoolObjectType.Parachute);
			mParachute = parachuteObj.GetComponent<Parachute>();
			mParachute.StartDrop(this.dropDownPosition, onDropDown);
		}
	}

	void onDropDown()
	{
		// Unity's overloaded null check; it guards against the parachute callback arriving for an
		// item whose object no longer exists.
		if (gameObject == null) {
			return;
		}
		
		mParachute = null;
		gameObject.SetActive(true);
		mTransform.position = dropDownPosition;
	}
	
	public void PickupDropItem()
	{
		if(pickupHandler != null)
		{
			pickupHandler(transform);
		}				
						
		// The callback runs first, so the controller drops the item from its list while the object
		// still exists; clearing the handler afterwards stops a second call from notifying again.
		PoolManager.Instance.DestroyDropItem(gameObject);
		pickupHandler = null;
	}
	
	void Update()
	{
		if (data == null) return;
		
		if (mIsStartDrop)
		{	
			// 转动
			if (mRenderObj != null)
				mRotateObj.transform.Rotate(Vector3.forward, 0.5f);			
			
			// 时间控制
			if (data.time > 0)
			{
				float t = Time.deltaTime;
				DisappearEffect(t);
				
				mDropTimer += t;
				// Example: with data.time 30 the item starts blinking once 20 s have passed and is
				// removed at 30 s. DisappearEffect runs before the timer advances, so blinking
				// shows from the next frame.
				if(mDropTimer >= data.time)
				{
					mIsStartDrop = false;
					DungeonManager.instance.RemovePickItem(data);
					PickupDropItem();
				}
				else if (mDropTimer >= data.time - 10 && !mIsDisappearEffect)
				{
					// 开始要消失啦～
					mIsDisappearEffect = true;
					mDisappearTimer = 0;
				}
			}
		}
	}
	
	void DisappearEffect(float deltaTime)
	{
		if (!mIsDisappearEffect)	return;		
		// Cosine at 1.5 cycles per second. Mathf.Lerp clamps its factor to 0..1, so the negative
		// half of each cycle holds brightness at 0.3 and the positive half rises to 1.
		float angle = Mathf.Cos(Time.time * Mathf.PI * 2 * 1.5f);
		float value = Mathf.Lerp(0.3f, 1f, angle);
		SetBrightness(value);
	}
	
	void SetBrightness(float a)
	{
		if (mRenderObj == null) return;		
		mRenderObj.material.SetFloat("_Brightness", a);
	}
}

/*
 * Makes an object topple away from whatever hit it, then freezes it, spawns a pooled effect and
 * destroys it four seconds later. A trigger or an OnHitPoint call stores a horizontal fall
 * direction, removes every collider in the hierarchy so nothing triggers again, and sets
 * bFallDown. Update then rotates the object until its forward axis has turned more than 85
 * degrees.
 */
using UnityEngine;

public class ObjOnCollisionController : MonoBehaviour {

	//倒下的方向
	private Vector3 mFallDownDirection;
	//倒下的状态
	private bool bFallDown = false;
	
	//恐龙和潜艇的与之相撞的植物翻转后的渐进角度
	private float mAcceleratedSpeed = 0.05f;
	//  添加是判断树碰撞方向的变量
	private Vector3 mCollierDirection = Vector3.zero;
	void Update()
	{
		if(bFallDown)
		{
			Quaternion tExpectRotation = Quaternion.LookRotation(Vector3.up,mFallDownDirection);
			// The slerp factor grows by 0.02 each falling frame, so the fall speeds up: after 50
			// frames it is 1.05 × deltaTime.
			transform.rotation = Quaternion.Slerp(transform.rotation, tExpectRotation,mAcceleratedSpeed * Time.deltaTime );
			//倒下到一定角度后停止
			if(Vector3.Angle(mCollierDirection,transform.forward) > 85)
			{
				// Clearing the flag first makes this block run once. Invoke finds DestroyObjectEx
				// by name, so renaming that method stops the removal.
				bFallDown = false;
				gameObject.isStatic = true;
				//调用删除树的函数
				Invoke("DestroyObjectEx",4f);
				//树碰撞的效果
				GameObject tObj = PoolManager.Instance.SpawnObject( PoolObjectType.TreeDownEffect);
				//设置粒子的位置
				tObj.transform.position = transform.position + transform.up * 10;
				EffectController tEffectController = tObj.GetComponent<EffectController>();
				tEffectController.Play();
			}
			mAcceleratedSpeed+=0.02f;
		}
		
	}
	
	/// <summary>
	/// When the player crashed the tree call this function
	/// </summary>
	/// <param name="pos">
	/// A <see cref="Vector3"/>
	/// </param>
	public void OnHitPoint(Vector3 pos)
	{
		//保证碰撞方向是同一高度获取倒下方向和碰撞方向
		pos.y = transform.position.y;
		// Zeroing the height difference keeps the fall direction horizontal: a hitter at (0,5,-2)
		// and an object at (0,0,0) give (0,0,2).
		mFallDownDirection = transform.position - pos;
		//获取树碰撞的向量
		mCollierDirection  = transform.forward;
		bFallDown = true;
		
		//删除碰撞器，避免碰撞
		DestroyCollider();
	}
	void OnTriggerEnter (Collider collision)
	{
		GameObject tTartget = collision.gameObject;
		Vector3 pos = tTartget.transform.position;
		//保证碰撞方向是同一高度获取倒下方向和碰撞方向
		pos.y = transform.position.y;
		mFallDownDirection = transform.position - pos;
		//获取树碰撞的向量
		mCollierDirection  = transform.forward;
		bFallDown = true;
		//删除碰撞器，避免碰撞
		DestroyCollider();
	}
	//销毁树的函数
	public void DestroyObjectEx()
	{
		Destroy(gameObject);	
	}
	
	/// <summary>
	/// 树倒下的时候删除碰撞器，避免玩家踩上
	/// </summary>
	private void DestroyCollider()
	{
		Collider[] tColliders = gameObject.GetComponentsInChildren<Collider>();
		foreach(Collider collider in tColliders)
		{
			Destroy(collider);
		}
	}
	
}

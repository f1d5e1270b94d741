/*
 * Reacts to a trigger hit according to ObjDestroyType. Explosive objects are pushed by a physics
 * force and stay, while trees and water are swapped for a pooled effect and destroyed.
 * Custom-movie objects are replaced by an instance of MovieObjPfb that plays its animation from
 * the hit position.
 */
using UnityEngine;

public enum ObjDestroyType
{
	Tree,			//树
	Explosion,		//爆炸
	CustomMovie,	//自定义动画
	Water,			//水
}
/// <summary>
/// 判断树的碰撞
/// </summary>
public class ObjOnHitController : MonoBehaviour {

	public ObjDestroyType type;
	public GameObject MovieObjPfb;
	// 判断是否是宝箱，是的话会返回物品的id
	public uint ItemId = 0;
	
	private Rigidbody mRigidbody;
	
	public float mass = 1.0f;
	
	void OnTriggerEnter (Collider collision)
	{
		GameObject tTartget = collision.gameObject;
		Vector3 pos = tTartget.transform.position;
		OnHitHandler(pos);
	}
	
	public void OnHitHandler(Vector3 hitPos)
	{
		//爆炸性质
		if(type == ObjDestroyType.Explosion)
		{
			
			// The Rigidbody is found or added on the first hit and cached, and mass is applied
			// only to a newly added body; each hit then applies force 50 from the hit position
			// with radius 5.
			if(mRigidbody == null)
			{
				mRigidbody = gameObject.GetComponent<Rigidbody>();
				if(mRigidbody == null)
				{
					//加刚体组件
					mRigidbody = gameObject.AddComponent<Rigidbody>();
					//设置质量-----不同的游戏物体对象的元素不一样
					mRigidbody.mass = mass;
				}
			}
			//给刚体加力
			mRigidbody.AddExplosionForce(50, hitPos, 5) ;
			
		}else if(type == ObjDestroyType.Tree){
			//木质性质
			GameObject woodObj = PoolManager.Instance.SpawnObject(PoolObjectType.DestroyEffectWood);
			woodObj.transform.position = transform.position;
			EffectController wEffectCtrl = woodObj.GetComponent<EffectController>();
			wEffectCtrl.Play();
			Destroy(gameObject);
					
		} else if(type == ObjDestroyType.Water){
			//水
			GameObject tObj = PoolManager.Instance.SpawnObject(PoolObjectType.DestroyEffectWater);
			// The water effect takes this object's parent and is not played here, unlike the wood
			// effect.
			tObj.transform.parent = transform.parent;
			tObj.transform.position = transform.position;
			Destroy(gameObject);
		}else if(type == ObjDestroyType.CustomMovie){
			GameObject tCustomMovieObj = Instantiate(MovieObjPfb) as GameObject;
			tCustomMovieObj.transform.position = transform.position;
			tCustomMovieObj.transform.rotation = transform.rotation;
			
			AnimationController uAnimController = tCustomMovieObj.GetComponent<AnimationController>();
			uAnimController.Play(hitPos);
			
			Destroy(gameObject);
		}
	}
	
}

/*
 * Replaces a breakable object with a pooled destroyed version when something enters its trigger.
 * Start caches the DestroyParameter that selects the pooled type, and OnTriggerEnter records
 * whether the main player caused the hit. OnHitPoint spawns and places the replacement, starts its
 * tree or effect behaviour, and destroys the original.
 */
using UnityEngine;

public class ObjDestroy : MonoBehaviour {
	
	private DestroyParameter mDestroyParam;
	//判断主角碰撞树发出音效
	private bool mPlayerCrashSE = false;
	// Use this for initialization
	void Start () {
		mDestroyParam = gameObject.GetComponent<DestroyParameter>();
		
	}
	
	public void OnHitPoint(Vector3 pos)
	{
		if(mDestroyParam == null) return;
		GameObject tObject = PoolManager.Instance.SpawnDestroyObject(mDestroyParam.type);
		Transform tDestroyObj = null;
		// With DestroyParent set, the parent is removed instead, falling back to this object when
		// there is no parent.
		if(mDestroyParam.DestroyParent) tDestroyObj = transform.parent;
		else tDestroyObj = transform;
		if(tDestroyObj == null) 
		{
			tDestroyObj = transform;
		}
		if(tObject != null)
		{
			//激活
			if(!tObject.activeSelf) tObject.SetActive(true);
			// The replacement joins the destroyed object's parent only when there is one;
			// otherwise it keeps the parent it had from the pool.
			if(tDestroyObj.parent != null)
			tObject.transform.parent = tDestroyObj.parent;
			tObject.transform.position = tDestroyObj.position;
			
			Tree tTreeScript = tObject.GetComponent<Tree>();
			if(tTreeScript != null)
			{
				tObject.transform.rotation = tDestroyObj.rotation;
				tObject.transform.localScale = tDestroyObj.localScale;
				tTreeScript.NeedDestroy = mDestroyParam.DestroyEffect;
				tTreeScript.OnReset();
				tTreeScript.OnHitPoint(pos);
			}
			
			EffectController tEffectController =
				tObject.GetComponent<EffectController>();
			if(tEffectController != null)
			{
				tEffectController.autoRemove = mDestroyParam.DestroyEffect;
				tEffectController.Play();
				// The crash sound plays at most once per hit, and only when the replacement has an
				// EffectController.
				if(mPlayerCrashSE)
				{
					mPlayerCrashSE = false;
					SoundManager.Instance.PlayEffectOneShot(SoundManager.Instance.crashSE);
				}
			}
		}
		Destroy(tDestroyObj.gameObject);	
	}
	
	/// <summary>
	/// Raises the trigger enter event.
	/// </summary>
	/// <param name='collision'>
	/// 检测检测到碰撞到的对象
	/// </param>
	void OnTriggerEnter (Collider collision)
	{
		GameObject tTartget = collision.gameObject;
		mPlayerCrashSE = false;
		if(mDestroyParam.type == ObjDestroyType.Tree || mDestroyParam.type == ObjDestroyType.Explosion)
		{
			//当该游戏物体是树的时候发出音乐效果
			Transform tTranform = tTartget.transform;
			// Walks up the collider's hierarchy, so a hit from any child of the main player's
			// object still counts.
			while(tTranform != null)
			{
				PlayerController tPlayerController = tTranform.gameObject.GetComponent<PlayerController>();
				if(tPlayerController != null && tPlayerController.isMainRole)
				{
					mPlayerCrashSE = true;
					break;
				}
				tTranform = tTranform.parent;
			}
		}
		
		Vector3 tPos = tTartget.transform.position;
		OnHitPoint(tPos);
	}
}

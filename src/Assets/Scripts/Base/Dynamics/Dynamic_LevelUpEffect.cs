/*
 * Plays a one-shot level-change effect. Set puts the before and after level sprites in place. A
 * coroutine then keeps the animator object hidden for half a second, shows it and plays its
 * animation forward from the start, and destroys the whole object ten seconds later.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class TankLvUpEffectDynamic : DynamicComponent 
{
	private UISprite dynamic_LevelBefore;

	private UISprite dynamic_LevelAfter;

	private UIPlayAnimation dynamic_PlayAnimation;

	private GameObject dynamic_AnimatorObjec;

	private GameObject cacheGameObject;

	protected void Awake()
	{
		base.Awake();
		
		cacheGameObject = this.gameObject;
	}

	/// <summary>
	/// 设置
	/// </summary>
	public void Set (int before, int after)
	{
		// Stopping coroutines first means a second call restarts the delay and drops any
		// destruction still pending from an earlier call.
		StopAllCoroutines();
		
		dynamic_LevelBefore.spriteName = "Parts/TankLevel" + before;
		dynamic_LevelAfter.spriteName = "Parts/TankLevel" + after;

	    StartCoroutine( "UpdateAndPlayer", 0.5f);
	}
	
	private IEnumerator UpdateAndPlayer(float second)
	{
		NGUITools.SetActive(dynamic_AnimatorObjec, false);
		
		yield return new WaitForSeconds(second);
		
		NGUITools.SetActive(dynamic_AnimatorObjec, true);

		NGUITools.SetActive(cacheGameObject, true);

		
		
		dynamic_PlayAnimation.resetOnPlay = true;
		dynamic_PlayAnimation.Play(true,false);

		StopAllCoroutines();

		StartCoroutine("DestroySelf", 10.0f);
	}
	
	private IEnumerator DestroySelf(float time)
	{
		yield return new WaitForSeconds(time);

		Object.Destroy(cacheGameObject);
	}
}

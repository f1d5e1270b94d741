/*
 * Pops up a pooled reward icon with a number, one at a time through the static mCurrentIcon. Show
 * hides any current icon first and spawns the new one only from the callback run when the old
 * one's effect ends. EffectEnd returns the object to the pool and then runs that callback.
 */
using System;
using UnityEngine;

public class BattleAlertIcon : AlertEffectController 
{
	public enum BattleAlertIconType 
	{
		Gold,		// 金币
		Score,		// 积分
		Coin,		// 钻石
		Energy,		// 战败军费
	}
	
	public UISprite		iconSprite;
	public UILabel		numText;
	
	private Action		hideCallback;
	private static BattleAlertIcon mCurrentIcon;
	
	public static void Show(BattleAlertIconType type,int num)
	{
		if(mCurrentIcon != null) {
				mCurrentIcon.HideIcon(delegate() {
					mCurrentIcon = null;
					ShowEx(type, num);
				});
		} else {
			ShowEx(type, num);
		}
	}
	
	private static void ShowEx(BattleAlertIconType type,int num)
	{
		GameObject soulIconObj=PoolManager.Instance.SpawnObject(PoolObjectType.BattleAlertIconSprite);
		soulIconObj.SetActive(true);
		mCurrentIcon = soulIconObj.GetComponent<BattleAlertIcon>();
		mCurrentIcon.ShowIcon(type, num);
		Dialog.PopUp(soulIconObj);
	}

	public void ShowIcon(BattleAlertIconType type, int num)
	{
		if (type == BattleAlertIconType.Gold) 			 // 金币
			iconSprite.spriteName = "zuanshidatubiao";			
		else if (type == BattleAlertIconType.Score)		// 积分
			iconSprite.spriteName = "gongjidatubiao";		
		else if (type == BattleAlertIconType.Coin)
			iconSprite.spriteName = "junfeidatubiao";		
		else if (type == BattleAlertIconType.Energy)
			iconSprite.spriteName = "tilidatubiao";		
		// For example, num 15 shows "+15".
		numText.text = "+" + num.ToString();
		
		PlayAnim(null);
	}
	
	private void HideIcon(Action callback)
	{
		// Only one pending callback is stored, so a second Show during the hide replaces the first
		// and only the latest type and number appear.
		hideCallback = callback;
		StopAnim();
	}	
		
	protected override void EffectEnd()
	{
		base.EffectEnd();
		
		PoolManager.Instance.DespawnObject(gameObject,false);
		
		if(hideCallback != null)
		{
			// The callback runs after despawning, so the next icon may be taken from the same
			// pool.
			hideCallback();
			hideCallback=null;
		}
	}
}

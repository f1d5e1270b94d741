/*
 * Moves a pooled plane model in a straight horizontal line from a start point toward a target for
 * a fixed time, playing its sound once at the start, then hides and despawns it.
 */
using System;
using UnityEngine;

public class AirPlane : MonoBehaviour 
{	
	public AudioClip	flySE;
	private bool 		isFly = false;
	private float 		mFlyTime;	
	private float 		mFlyTimer = 0f;
	private float 		mFlySpeed;
	private Vector3 	mFlyDir;
	
	public void StartFly(Vector3 startPos, Vector3 targetPos, float flyTime)
	{		
		gameObject.SetActive(true);
		transform.position = startPos;
		mFlyTime = flyTime;
		// Speed is distance over time, e.g. 200 units in 10 s gives 20 units/s; the flight ends
		// when the timer runs out, not when targetPos is reached.
		mFlySpeed = Vector3.Distance(targetPos, startPos) / flyTime;
		mFlyDir = targetPos - startPos;
		mFlyDir.y = 0f;
		mFlyDir.Normalize();
		transform.forward = mFlyDir;
		mFlyTimer = 0f;
		isFly = true;
		
		SoundManager.Instance.PlayEffectOneShot(flySE, false);
	}
	
	void Update () 
	{
		if (isFly)
		{
			float t = Time.deltaTime;
			mFlyTimer += t;
			if (mFlyTimer < mFlyTime)
				transform.position += mFlySpeed * mFlyDir * t;
			else		
			{
				isFly = false;
				gameObject.SetActive(false);
				PoolManager.Instance.DespawnObject(gameObject, false);
			}
		}		
	}
}

/*
 * Starts a coroutine that, at the end of the first frame, builds an AnimationClip with localScale
 * x and y curves. The curves run from the current scale back to it over dEndTime, with an extra
 * key at the midpoint. A child named BorderSprite, when present, gets its own curves in the clip.
 */
using System.Collections;
using UnityEngine;

public class ButtonScaleAnimation : MonoBehaviour 
{
	private Transform mTrans;

	private Transform mBorder;

	/// <summary>
	/// Length of the scale cycle in seconds; the midpoint key sits at half of it, so 0.5 for the
	/// default of 1.
	/// </summary>
	[SerializeField]
	private float dEndTime = 1.0f;

	void Awake() 
	{
		mTrans = transform;

		if (mTrans.childCount > 0) 
		{
			mBorder = mTrans.FindChild("BorderSprite");
		}
	}

	void Start() 
	{
		StartCoroutine(OnAniamtion());
	}

	IEnumerator OnAniamtion()
	{
		// The scale is read after the end of the first frame rather than at Start.
		yield return new WaitForEndOfFrame();

		AnimationClip clip = new AnimationClip();
		clip.ClearCurves();

        AnimationCurve curveX = AnimationCurve.EaseInOut(0.0f, mTrans.localScale.x, dEndTime, mTrans.localScale.x);
        curveX.AddKey(dEndTime / 2, mTrans.localScale.x * 0.8f);
        AnimationCurve curveY = AnimationCurve.EaseInOut(0.0f, mTrans.localScale.y, dEndTime, mTrans.localScale.y);
        curveY.AddKey(dEndTime / 2, mTrans.localScale.x * 0.8f);

        clip.SetCurve(string.Empty, typeof(Transform), "localScale.x", curveX);
        clip.SetCurve(string.Empty, typeof(Transform), "localScale.y", curveY);

        if (mBorder != null)
        {
            AnimationCurve curveX2 = AnimationCurve.EaseInOut(0.0f, mBorder.localScale.x, dEndTime, mBorder.localScale.x);
            curveX.AddKey(dEndTime / 2, mBorder.localScale.x * 1.2f);
            AnimationCurve curveY2 = AnimationCurve.EaseInOut(0.0f, mBorder.localScale.y, dEndTime, mBorder.localScale.y);
            curveY.AddKey(dEndTime / 2, mBorder.localScale.x * 1.2f);

            clip.SetCurve("/BorderSprite", typeof(Transform), "localScale.x", AnimationCurve.EaseInOut(0.0f, 1.0f, dEndTime, 1.0f));
            clip.SetCurve("/BorderSprite", typeof(Transform), "localScale.y", AnimationCurve.EaseInOut(0.0f, 1.0f, dEndTime, 1.0f));
        }
	}
}

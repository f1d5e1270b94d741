/*
 * Keeps a UI element at a fixed distance from the top or bottom edge of a parent widget as that
 * widget's height changes; for Center, it lines the element's world y up with the parent. It runs
 * in edit mode too. Awake records the starting local position and derives SideDistance from it.
 * Update repositions the element when the parent's height divided by 640 moves more than 0.05 from
 * the last value seen, and with RunOnce it stops after one pass.
 */
using UnityEngine;

[ExecuteInEditMode]
public class OffsetAdapter : MonoBehaviour 
{
	public enum Anchor
	{
		Center,
		Left,
		Right,
		Up,
		Down
	}

	[SerializeField]
	private bool RunOnce = false;

	[SerializeField]
	private Anchor Side = Anchor.Center;

	[SerializeField]
	private UIWidget mParentWidget;

	private Vector3 LastPosition;
	private Vector3 SideDistance;
	private float ScaleHeight = 1.0f;

	private Transform mTrans;

	private bool bNeedLerp = true;

	void Awake()
	{
		mTrans = transform;
		if(mParentWidget == null)
		{
			mParentWidget = NGUITools.FindInParents<UIWidget>(mTrans.parent);
		}
		LastPosition = mTrans.localPosition;
		CaculateSide();
	}

	void Update()
	{
		if(mParentWidget != null)
		{
			// Example: a parent height of 768 gives 1.2, which is more than 0.05 away from the
			// initial 1.0. An Up element that started at y 300 (SideDistance 20) then moves to 384
			// - 20 = 364.
			float height = mParentWidget.height / 640.0f;
			Vector3 pos = mTrans.localPosition;
			
			if(Mathf.Abs(ScaleHeight - height)> 0.05f)
			{
				if(Side == Anchor.Up)
				{
					pos.y = mParentWidget.height * 0.5f - SideDistance.y;
				}
				else if(Side == Anchor.Down)
				{
					pos.y = -mParentWidget.height * 0.5f - SideDistance.y;
				}
				ScaleHeight = height;
			}

			mTrans.localPosition = pos;

			// Center ignores SideDistance and copies the parent's world y on every pass.
			if(Side == Anchor.Center && bNeedLerp)
			{
				pos = mTrans.position;
				pos.y = mParentWidget.transform.position.y;
				mTrans.position = pos;
			}

			// Disabling happens only once a parent widget was found; without one, Update keeps
			// running and does nothing.
			if(RunOnce)
			{
				enabled = false;
			}
		}
	}

	/// <summary>
	/// Example: with Down and a start y of -300, SideDistance.y is -320 + 300 = -20. Left and Right
	/// leave SideDistance at zero, and Update never moves them.
	/// </summary>
	void CaculateSide()
	{
		if(Side == Anchor.Center)
		{
			SideDistance = LastPosition;
		}
		else if(Side == Anchor.Up)
		{
			SideDistance = new Vector3(LastPosition.x, 320 - LastPosition.y);
		}
		else if(Side == Anchor.Down)
		{
			SideDistance = new Vector3(LastPosition.x, -320 - LastPosition.y);
		}
	}
}

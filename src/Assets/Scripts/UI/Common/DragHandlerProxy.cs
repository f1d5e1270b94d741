/*
 * Forwards NGUI's click, tooltip and drag messages from this object to optional callback
 * delegates. A press starts a timer that Update advances by the frame time until it reaches
 * COMFIRM_TIME. A drag is passed on only while the press is held and the timer has reached the
 * threshold. Each forwarded drag resets the timer, so drags wait for the next Update before
 * passing again.
 */
using UnityEngine;

public class DragHandlerProxy : MonoBehaviour {

	public delegate void OnClickHandler();
	public delegate void OnDragHandler(Vector2 delta);
	public delegate void OnTooltipHandler(bool show);
	
	public OnDragHandler OnDragHandlerCallback;
	public OnTooltipHandler OnTooltipHandlerCallback;
	public OnClickHandler OnClickHandlerCallback;

	// PRIVATE FIELDS

	bool 	bPressed		= false;
	const float COMFIRM_TIME = 0.001f;
	float 	timestamp 		= 0f;

	// PRIVATE METHODS

	void Update()
	{
		//进入长按计数
		if (bPressed && timestamp < COMFIRM_TIME)
		{
			// One frame's deltaTime, for example 0.016, already exceeds the 0.001 threshold, so
			// the first Update after a press is enough.
			timestamp += Time.deltaTime;
			ComfirmPress();
		}
	}

	void ComfirmPress()
	{
		if (timestamp >= COMFIRM_TIME)
		{
		}
	}

	void OnClick()
	{
		if (OnClickHandlerCallback != null)
		{
			OnClickHandlerCallback();
		}
	}

	void OnPress(bool isPressed)
	{
		// Only the edge from released to pressed resets the timer; repeated press messages are
		// ignored.
		if (isPressed && !bPressed)
		{
			bPressed = isPressed;

			timestamp = 0f;
		}
		if (!isPressed && bPressed)
		{
			bPressed = isPressed;
			if (timestamp >= COMFIRM_TIME)
			{
			}
		}
	}
	void OnDrag(Vector2 delta)
	{
		if (bPressed && timestamp >= COMFIRM_TIME)
		{
			// Resetting here means at most one drag callback passes between Update calls; for
			// example, two drag messages in the same frame forward only the first.
			timestamp = 0f;

			if (OnDragHandlerCallback != null)
			{
				OnDragHandlerCallback(delta);
			}
		}
	}
	void OnTooltip(bool show)
	{
		if (OnTooltipHandlerCallback != null)
		{
			OnTooltipHandlerCallback(show);	
		}
	}
}

/*
 * Sets the UI camera's orthographic size from the screen aspect compared with
 * ManualWidth/ManualHeight, raising it above 1 only on screens narrower than that ratio. Example:
 * against 1136/640 ≈ 1.775, a 1024x768 screen (1.333) gives a size of about 1.33.
 */
using UnityEngine;

[RequireComponent(typeof(UICamera))]
public class UICameraAdapter : MonoBehaviour
{
	public float ManualWidth = 1136;
	public float ManualHeight = 640;
	void Awake()
	{
		UICamera.onScreenResize += AdjustSize;
		AdjustSize();
	}

	void OnDestroy()
	{
		UICamera.onScreenResize -= AdjustSize;
	}
	
	void AdjustSize()
	{
		float screenWidth = Screen.width;
		float screenHeight = Screen.height;

		float manualAspect = ManualWidth / ManualHeight;
		float screenAspect = screenWidth / screenHeight;

		float size = 1;

		if(screenAspect < manualAspect)
		{
			size = manualAspect / screenAspect;
		}

		camera.orthographicSize = size;
	}
}

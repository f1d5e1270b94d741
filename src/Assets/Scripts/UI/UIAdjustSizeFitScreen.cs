/*
 * Sets the attached widget's width and height to the screen size from GameManager, rounded up, at
 * Start and on every screen resize.
 */
using UnityEngine;

public class UIAdjustSizeFitScreen : MonoBehaviour {

	void Start () {
		ScreenSizeChanged();
		UICamera.onScreenResize += ScreenSizeChanged;
	}
	
	void OnDestroy()
	{
		UICamera.onScreenResize -= ScreenSizeChanged;
	}
	
	private void ScreenSizeChanged()
	{
		UIWidget widget = GetComponent<UIWidget>();
		if(widget != null)
		{
			Vector2 screenSize = GameManager.Instance.GetScreen();
			widget.width = Mathf.CeilToInt(screenSize.x);
			widget.height = Mathf.CeilToInt(screenSize.y);
		}
	}
}

/*
 * Enlarges a widget from its Start size so that it covers the screen size from GameManager,
 * keeping its proportions, and repeats this on every screen resize. The widget only grows: an axis
 * whose screen size is not larger uses a factor of 1.
 */
using UnityEngine;

public class UIAdjustSize : MonoBehaviour {

	private UIWidget mWidget;
	private Vector2 mSize;

	void Start () {
		mWidget = GetComponent<UIWidget>();
		mSize = new Vector2(mWidget.width, mWidget.height);
		ScreenSizeChanged();
		UICamera.onScreenResize += ScreenSizeChanged;
	}

	void OnDestroy()
	{
		UICamera.onScreenResize -= ScreenSizeChanged;
	}
	
	private void ScreenSizeChanged()
	{
		if(mWidget != null)
		{
			Vector2 screenSize = GameManager.Instance.GetScreen();

			float screenWidthScale = 1;
			if(mSize.x < screenSize.x)
			{
				screenWidthScale = screenSize.x / mSize.x;
			}

			float screenHeightScale = 1;
			if(mSize.y < screenSize.y)
			{
				screenHeightScale = screenSize.y / mSize.y;
			}

			// Example: a 1000x500 widget on a 1200x800 screen gets factors 1.2 and 1.6; the
			// larger, 1.6, gives 1600x800.
			float scale = Mathf.Max(screenWidthScale, screenHeightScale);

			Vector2 newSize = mSize * scale;
			mWidget.width = (int)newSize.x;
			mWidget.height = (int)newSize.y;
		}
	}
}

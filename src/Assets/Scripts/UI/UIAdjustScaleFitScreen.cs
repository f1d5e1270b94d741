/*
 * Scales a widget's object uniformly when the screen aspect differs from
 * GameManager.DefaultAspect. BasedOnHeight enlarges on wider screens, and BasedOnWidth shrinks on
 * narrower ones. Update does the work; with runOnlyOnce set, it disables itself after one pass and
 * runs again only on a screen resize.
 */
using UnityEngine;

public class UIAdjustScaleFitScreen : MonoBehaviour {
	public enum Style
	{
		None,
		BasedOnHeight,
		BasedOnWidth,
	}

	public Style style = Style.None;
	public bool runOnlyOnce = true;

	private bool mStarted = false;
	private UIWidget mWidget;

	void Awake()
	{
		mWidget = GetComponent<UIWidget>();
		UICamera.onScreenResize += ScreenSizeChanged;
	}

	void OnDestroy()
	{
		UICamera.onScreenResize -= ScreenSizeChanged;
	}

	void Start () {
		Update();
		mStarted = true;
	}

	void ScreenSizeChanged()
	{
		// A resize forces a recompute only when runOnlyOnce is set, because otherwise Update is
		// already running every frame.
		if (mStarted && runOnlyOnce) Update();
	}

	void Update()
	{
		float screenAspect = Screen.width * 1.0f / Screen.height;


		if (style == Style.BasedOnHeight)
		{
			if ( GameManager.DefaultAspect <= screenAspect)
			{
				// Example: on a 1136x640 screen with a 960x640 widget, scale = 1136 / ((640 / 640)
				// * 960) ≈ 1.18.
				float scale = Screen.width * 1.0f / ((Screen.height * 1.0f / mWidget.height) * mWidget.width);
				gameObject.transform.localScale = new Vector3(scale, scale, scale);
			}
		}
		else if (style == Style.BasedOnWidth)
		{
			if (GameManager.DefaultAspect >= screenAspect)
			{
				// Example: on a 960x640 screen (aspect 1.5) with a 1136x640 widget, scale = 640 /
				// (1136 / 1.5) ≈ 0.845.
				float scale = mWidget.height / (mWidget.width / screenAspect);
				gameObject.transform.localScale = new Vector3(scale, scale, scale);
			}
			else
			{
				gameObject.transform.localScale = Vector3.one;
			}
		}

		if (runOnlyOnce && Application.isPlaying)
		{
			enabled = false;
		}
	}
}

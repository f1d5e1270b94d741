/*
 * Shows an energy value as rows of pip sprites. There is one background pip for every 3 points of
 * Step, one lit foreground pip for every 3 points of Value (capped by Step), and a colored
 * "value/step" label. Setting Value or Step redraws only when the number changes.
 */
using UnityEngine;

public class UIEnergyProgress : MonoBehaviour 
{
	[SerializeField]
	private GameObject Background;
	[SerializeField]
	private GameObject Foreground;
	[SerializeField]
	private UILabel Content;

	protected int mValue;
	protected int mStep;
	private UISprite[] mBackgrounds;
	private UISprite[] mForegrounds;

	void Awake()
	{
		mBackgrounds = Background.GetComponentsInChildren<UISprite>();
		mForegrounds = Foreground.GetComponentsInChildren<UISprite>();
		// Awake starts at Step 3 and Value 10 and draws once, so Background, Foreground and
		// Content must be assigned by then.
		mStep = 3;
		mValue = 10;
		UpdateProgress();
	}

	public int Value
	{
		get{
			return mValue;
		}set
		{
			if(mValue != value)
			{
				mValue = value;
				UpdateProgress();
			}
		}
	}

	public int Step
	{
		get{
			return mStep;
		}set
		{
			if(mStep != value)
			{
				mStep = value;
				UpdateProgress();
			}
		}
	}

	protected void UpdateProgress()
	{
		for(int i = 0, max = mBackgrounds.Length;i < max ; i++)
		{
			if(i < mStep / 3)
			{
				NGUITools.SetActive(mBackgrounds[i].gameObject, true);
			}
			else{
				NGUITools.SetActive(mBackgrounds[i].gameObject, false);
			}
		}

		for(int i = 0, max = mForegrounds.Length;i < max ; i++)
		{
			// Example: with Value 10 and Step 9, 10/3 = 3 and 9/3 = 3, so foreground pips 0 to 2
			// are lit. Integer division drops the remainder, so Value 2 lights none.
			if(i < mValue / 3 && i < mStep / 3)
			{
				NGUITools.SetActive(mForegrounds[i].gameObject, true);
			}
			else{
				NGUITools.SetActive(mForegrounds[i].gameObject, false);
			}
		}

		// NGUI color tags: the value is shown in ffa629 and the step in c4c1be, and each "[-]"
		// closes a color.
		Content.text = "[ffa629]" + mValue + "[-]/" + "[c4c1be]" + mStep + "[-]";
	}
}

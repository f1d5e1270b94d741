/*
 * Writes text into a dialog prefab's title and content labels and lays out the OK and Cancel
 * buttons that CustomWindow provides. Dialog.ShowMessage sets OKLabel before CancelLabel, so the
 * Cancel setter's button layout is the one that stays.
 */
using UnityEngine;

public class MessageWindow : CustomWindow
{
	[SerializeField]
	UILabel mContent;
	[SerializeField]
    UILabel mTitle;

	public void Awake()
	{
		base.Awake();
	}

	public string OKLabel
	{
		set
		{
			// The OK button is centred only when no Cancel button exists.
			mButtonOk.GetComponentInChildren<UILabel>().text = value;

			if (mButtonCancel == null && mButtonOk != null)
			{
				mButtonOk.transform.localPosition = Vector3.zero;
			}
		}
	}

	public string CancelLabel
	{
		set
		{
			// A null or empty value hides Cancel and moves OK to x = 0, keeping its y.
			if (string.IsNullOrEmpty(value))
			{
				if (mButtonCancel != null)
				{
					NGUITools.SetActive(mButtonCancel.gameObject, false);
				}
				if (mButtonOk != null)
				{
					mButtonOk.transform.localPosition = new Vector3(0, mButtonOk.transform.localPosition.y,0);
				}
			}
			else
			{
				NGUITools.SetActive(mButtonCancel.gameObject, true);
				mButtonCancel.GetComponentInChildren<UILabel>().text = value;

				// With both buttons present, they are placed symmetrically: OK at x = 150 and
				// Cancel at x = -150, each keeping its current y.
				if (mButtonOk != null && mButtonCancel != null)
				{
					mButtonOk.transform.localPosition = new Vector3(150, mButtonOk.transform.localPosition.y, 0);
					mButtonCancel.transform.localPosition = new Vector3(-150, mButtonCancel.transform.localPosition.y, 0);
				}
				else if (mButtonOk != null)
				{
					mButtonOk.transform.localPosition = new Vector3(0, mButtonOk.transform.localPosition.y, 0);
				}
			}
		}
	}

	public string Content
	{
		set
		{
			// Content and Title ignore the value when their label reference is not assigned.
			if (mContent != null)
			{
				mContent.text = value;
			}
		}
	}

	public string Title
	{
		set
		{
			if (mTitle != null)
			{
				mTitle.text = value;
			}
		}
	}
}

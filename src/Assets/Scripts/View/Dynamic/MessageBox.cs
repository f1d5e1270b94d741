/*
 * Clickable message box. A click reports DialogState.Ok to onDialogCallbackFun; when Init was
 * given destroy true, it also notifies onDestroyBox and destroys the box.
 */
using UnityEngine;

/// <summary>
/// 提示框
/// </summary>
public class MessageBox : MonoBehaviour
{
	public DialogCallbackFun onDialogCallbackFun;

	public delegate void OnDestroyBoxCallback(MessageBox box);

	public OnDestroyBoxCallback onDestroyBox;

	private GameObject go;
	public GameObject cacheGameObject
	{
		get
		{
			if (go == null)
			{
				go = gameObject;
			}
			return go;
		}
	}

	protected int mBoxId;
	public int ID { get { return mBoxId; } }
	protected bool mDestroy = true;

	public void Init(int id, bool destroy)
	{
		mBoxId = id;
		mDestroy = destroy;
		// Clicks are handled only after Init has been called.
		UIEventListener.Get(gameObject).onClick+=OnClickBox;
	}

	void OnClickBox(GameObject go)
	{
		if (onDialogCallbackFun != null)
		{
			onDialogCallbackFun(DialogState.Ok);
		}

		if (mDestroy)
		{
			if (onDestroyBox != null)
			{
				onDestroyBox(this);
			}
			Destroy(gameObject);
		}
	}

	void OnDestroy()
	{
		if (onDestroyBox != null)
			onDestroyBox(this);
	}
}

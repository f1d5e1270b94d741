/*
 * Shows the player info bar by building a prefab instance and driving its control only through
 * reflection. Visiable loads the "CommonUI/InfoDynamic" prefab, parents a copy under mOffset,
 * attaches a PlayerInfoDynamicControl component, and stores that component in mInfoControl and its
 * runtime type in mInfoLogic. The public Update methods forward their argument to the same-named
 * public method on that component with InvokeMember. They only work after Visiable has filled both
 * fields; otherwise they log an error and do nothing.
 */
using System.Reflection;
using game_common.net_msg;
using UnityEngine;

public class InfoBorderLogicControl : BaseUIControl
{
	[SerializeField]
	private GameObject RootPanel;
	
	/// <summary>
	/// The attached info component, held as object so every call goes through mInfoLogic by
	/// reflection.
	/// </summary>
	private object mInfoControl;
	private System.Type mInfoLogic;
	private GameObject mCacheObje;
	private AssemblyManager assemblyMrg;

	void Awake()
	{
		mCacheObje = gameObject;
		base.Awake();
        assemblyMrg = AssemblyManager.Instance;
		Visiable();
	}

	public override void Visiable()
	{
		base.Visiable();

		// The prefab is built only while a field is still unset, so later Visiable calls reuse the
		// same instance and only rerun InitEvent.
		if (mInfoControl == null || mInfoLogic == null)
		{
			GameObject infoObject = PrefabPool.instance.GetPrefabByKeyName("CommonUI/InfoDynamic");
			mCacheObje = GameObject.Instantiate(infoObject) as GameObject;
			Transform tTransform = mCacheObje.transform;
			tTransform.parent = mOffset.transform;
			tTransform.localPosition = Vector3.zero;
			tTransform.localRotation = Quaternion.identity;
			tTransform.localScale = Vector3.one;

            string tInfoClass = "PlayerInfoDynamicControl";
            // If the assembly manager cannot resolve the type, the component is added by its class
            // name instead.
            mInfoLogic = assemblyMrg.GetClassTypeByName(tInfoClass);
            if (mInfoLogic != null)
            {
                mCacheObje.AddComponent(mInfoLogic);
            }
            else
            {
                mCacheObje.AddComponent(tInfoClass);
            }
			
            // The component is fetched back by name and its actual type is used as mInfoLogic, so
            // later calls bind to the real component.
            if(mInfoLogic == null || mInfoControl == null)
            {
			    mInfoControl = mCacheObje.GetComponent(tInfoClass);
                mInfoLogic = mInfoControl.GetType();
            }
		}
		// InitEvent runs on every Visiable call; it assigns the click handlers rather than adding
		// to them, so repeating it does not stack handlers.
		mInfoLogic.InvokeMember("InitEvent", BindingFlags.InvokeMethod | BindingFlags.Instance | BindingFlags.Public, null, mInfoControl, null);
	}

	public void UpdateData(PlayerInfo playerInfo)
	{
		if (mInfoControl != null && mInfoLogic != null)
		{
			object[] parameters = { playerInfo };
			// The runtime binder picks the UpdateData overload that matches the argument's type,
			// here the PlayerInfo one.
			mInfoLogic.InvokeMember("UpdateData", BindingFlags.InvokeMethod | BindingFlags.Instance | BindingFlags.Public, null, mInfoControl, parameters);
		}
		else
		{
			GameUtil.LogError("PlayerInfo error");
		}
	}

	public void UpdateData(MsgResponCriticalEle responCriticalEle)
	{
		if (mInfoControl != null && mInfoLogic != null)
		{
			object[] parameters = { responCriticalEle };
			mInfoLogic.InvokeMember("UpdateData", BindingFlags.InvokeMethod | BindingFlags.Instance | BindingFlags.Public, null, mInfoControl, parameters);
		}
		else
		{
			GameUtil.LogError("PlayerInfo error");
		}
	}

	public void UpdateReturnView(int view)
	{
		if (mInfoControl != null && mInfoLogic != null)
		{
			object[] parameters = { view };
			mInfoLogic.InvokeMember("UpdateReturnView", BindingFlags.InvokeMethod | BindingFlags.Instance | BindingFlags.Public, null, mInfoControl, parameters);
		}
		else
		{
			GameUtil.LogError("PlayerInfo error");
		}
	}

	public void UpdateMailState(int num)
	{
		if (mInfoControl != null && mInfoLogic != null)
		{
			object[] parameters = { num };
			mInfoLogic.InvokeMember("UpdateMailState", BindingFlags.InvokeMethod | BindingFlags.Instance | BindingFlags.Public, null, mInfoControl, parameters);
		}
		else
		{
			GameUtil.LogError("PlayerInfo error");
		}
	}
}

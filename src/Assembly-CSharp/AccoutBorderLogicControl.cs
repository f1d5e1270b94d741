/*
 * Shows and hides the result panel by loading its logic as a component resolved at run time and
 * calling it only through reflection. Visiable builds the AccountDynamic prefab once and calls
 * Init on every show. UpdateAccoutInfo and UnVisiable forward to the same-named public methods of
 * that component. No compile-time reference to AccountDynamicLogic is used, so the type can come
 * from the assembly that AssemblyManager loads.
 */
using UnityEngine;

using System;
using System.Reflection;

using game_common;
using game_common.net_msg;

public class AccoutBorderLogicControl : BaseUIControl
{    
    private object mAccountControl;

    private Type mTypeLogic;

    private GameObject mCacheObje;

    private AssemblyManager assemblyMrg;

    [SerializeField]
    GameObject RootPanel = null;
    [SerializeField]
    GameObject AccountTankCamera = null;

    protected void Awake()
    {
        base.Awake();

        // mTypeLogic is still null at this point, so only the base UnVisiable runs.
        UnVisiable();

        assemblyMrg = AssemblyManager.Instance;
    }

    public void Visiable()
    {
        base.Visiable();
        if (mAccountControl == null)
        {
            GameObject Prefab = PrefabPool.instance.GetPrefabByKeyName("CommonUI/AccountDynamic");
                                               
            mCacheObje = Instantiate(Prefab) as GameObject;

            Transform mTrans = mCacheObje.transform;

            mTrans.parent = mOffset.transform;
            mTrans.localPosition = Vector3.zero;
            mTrans.localRotation = Quaternion.identity;
            mTrans.localScale = Vector3.one;

            string clasName = "AccountDynamicLogic";

            // The type from the loaded assembly is preferred; if it is absent, AddComponent by
            // string name uses whatever type Unity resolves for that name.
            mTypeLogic = assemblyMrg.GetClassTypeByName(clasName);

            if (mTypeLogic != null)
            {
                mCacheObje.AddComponent(mTypeLogic);
            }
            else
            {
                mCacheObje.AddComponent(clasName);
            }

            // Inside this branch mAccountControl is still null, so on the first show the component
            // is always looked up by name and mTypeLogic is taken from its real type.
            if (mTypeLogic == null || mAccountControl == null)
            {
                mAccountControl = mCacheObje.GetComponent(clasName);

                mTypeLogic = mAccountControl.GetType();
            }
        }
        object[] param = new object[] { AccountTankCamera };
        mTypeLogic.InvokeMember("Init", BindingFlags.Instance | BindingFlags.Public | BindingFlags.InvokeMethod, null, mAccountControl, param);

        if (GuideCommon.iCurrentStep == GuideCommon.BATLE_ACCOUNT_MSG)
        {
            Notice.OnResponseGuildStepComplete.Fire(GuideCommon.BATLE_ACCOUNT_MSG); 
        }
    }

	public void UpdateAccoutInfo(DungeonPlayerInfo dungeonPlayerInfo)
    {
        object[] param = new object[] { dungeonPlayerInfo};

        if (mTypeLogic != null)
        {
			mTypeLogic.InvokeMember("UpdateAccoutInfo", BindingFlags.Instance | BindingFlags.Public | BindingFlags.InvokeMethod, null, mAccountControl, param);
        }
	}
   
    public  void UnVisiable()
    {
        // Forwards only while the panel is shown and after the logic component has been created.
        if (mTypeLogic != null && IsVisiable)
        {
			mTypeLogic.InvokeMember("UnVisiable", BindingFlags.Instance | BindingFlags.Public | BindingFlags.InvokeMethod, null, mAccountControl, null);
        }

        base.UnVisiable();
    }
}

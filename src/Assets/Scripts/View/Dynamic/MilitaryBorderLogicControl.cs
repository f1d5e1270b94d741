/*
 * Shows the military rank screen. The first Visiable call instantiates the MilitaryDynamic prefab
 * under mOffset and attaches MilitaryDynamicLogic, and every Visiable call then invokes its Init
 * by reflection. UpdateMilitary forwards to the same component once it exists.
 */
using System.Reflection;
using UnityEngine;

/// <summary>
/// 军阶等级界面逻辑控制
/// </summary>
public class MilitaryBorderLogicControl : BaseUIControl
{
	[SerializeField] GameObject RootPanel;
	object mMilitaryControl;
	System.Type mTypeLogic;
	GameObject mCacheObje;

	AssemblyManager assemblyMrg;

	void Awake()
	{
        base.Awake();
		// The screen starts out hidden.
		UnVisiable();
		assemblyMrg = AssemblyManager.Instance;
	}

	public void Visiable()
	{
		base.Visiable();
		if (mMilitaryControl == null)
		{
			GameObject prefabObje = PrefabPool.instance.GetPrefabByKeyName("CommonUI/MilitaryDynamic");
			mCacheObje = Instantiate(prefabObje) as GameObject;
			// Resets local position, rotation and scale so the prefab sits at the parent's origin.
			Transform trans = mCacheObje.transform;
			trans.parent = mOffset.transform;
			trans.localPosition = Vector3.zero;
			trans.localRotation = Quaternion.identity;
			trans.localScale = Vector3.one;

			string @class = "MilitaryDynamicLogic";
			mTypeLogic = assemblyMrg.GetClassTypeByName(@class);
			if (mTypeLogic != null)
			{
				mCacheObje.AddComponent(mTypeLogic);
			}
			else
			{
				mCacheObje.AddComponent(@class);
			}
			// The type is read back from the instance, so the reflective calls work even when the
			// by-name lookup failed.
			mMilitaryControl = mCacheObje.GetComponent(@class);
			mTypeLogic = mMilitaryControl.GetType();
		}

		mTypeLogic.InvokeMember("Init", BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.Instance, null, mMilitaryControl, null);
	}

	public void UpdateMilitary()
	{
		if (mMilitaryControl != null)
		{
			mTypeLogic.InvokeMember("UpdateMilitary", BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.Instance, null, mMilitaryControl, null);
		}
	}
}

/*
 * On the first Init call, attaches a MilitaryItemDynamic component to each object in
 * dynamic_Propertys and caches the instances. Every Init call then invokes each instance's public
 * Init through reflection. The component type comes from AssemblyManager by name; if that lookup
 * fails, the component is added by its name string and the type is read from the first instance.
 */
using System.Reflection;
using UnityEngine;

/// <summary>
/// 军阶等级界面动态组件
/// </summary>
public class MilitaryDynamicLogic : DynamicComponent
{
	GameObject[] dynamic_Propertys;
	object[] mPropertys;
	System.Type mTypeLogic;

	AssemblyManager assemblyMrg;

	void Awake()
	{
		assemblyMrg = AssemblyManager.Instance;
		base.Awake();
	}

	public void Init()
	{
		if (mPropertys == null)//首次初始化时调用
		{
			string @class = "MilitaryItemDynamic";
			BetterList<object> list = new BetterList<object>();
			mTypeLogic = assemblyMrg.GetClassTypeByName(@class);
			foreach (var item in dynamic_Propertys)
			{
				if (mTypeLogic != null)
				{
					item.AddComponent(mTypeLogic);
				}
				else
				{
					item.AddComponent(@class);
				}
				list.Add(item.GetComponent(@class));
			}

			mPropertys = list.ToArray();

			// With an empty array the type stays null, which is harmless because the loop below
			// then runs zero times.
			if (mTypeLogic == null && mPropertys.Length > 0)
			{
				mTypeLogic = mPropertys[0].GetType();
			}
		}

		for (int i = 0; i < mPropertys.Length; ++i)
		{
			mTypeLogic.InvokeMember("Init", BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.Instance, null, mPropertys[i], null);
		}
	}

	public void UpdateMilitary()
	{

	}
}

/*
 * Attaches MilitaryMainPropertyDynamic to dynamic_MainProperty and MilitarySubPropertyDynamic to
 * each dynamic_SubProperty object, and keeps the instances and their types. Each part is built
 * only once, because its null check skips it on later Init calls. Types come from AssemblyManager
 * by name, or else from adding the component by its name string.
 */
using System.Linq;
using UnityEngine;

public class MilitaryItemDynamic : DynamicComponent
{
	GameObject dynamic_MainProperty;
	GameObject[] dynamic_SubProperty;
	object mMainPropertyControl;
	object[] mSubProperty;

	System.Type mMainPropertyLogic;
	System.Type mSubPropertyLogic;

	AssemblyManager assemblyMrg;

	void Awake()
	{
		assemblyMrg = AssemblyManager.Instance;
		base.Awake();
	}

	public void Init()
	{
		//主属性
		if (mMainPropertyControl == null)
		{
			string @class = "MilitaryMainPropertyDynamic";
			mMainPropertyLogic = assemblyMrg.GetClassTypeByName(@class);
			if (mMainPropertyLogic != null)
			{
				dynamic_MainProperty.AddComponent(mMainPropertyLogic);
			}
			else
			{
				dynamic_MainProperty.AddComponent(@class);
			}
			mMainPropertyControl = dynamic_MainProperty.GetComponent(@class);
			// Reading the type back from the instance fills it even when the by-name lookup
			// returned null.
			mMainPropertyLogic = mMainPropertyControl.GetType();
		}

		if (mSubProperty == null)//次属性
		{
			string @class = "MilitarySubPropertyDynamic";
			BetterList<object> list = new BetterList<object>();
			mSubPropertyLogic = assemblyMrg.GetClassTypeByName(@class);
			foreach (var item in dynamic_SubProperty)
			{
				if (mSubPropertyLogic != null)
				{
					item.AddComponent(mSubPropertyLogic);
				}
				else
				{
					item.AddComponent(@class);
				}
				list.Add(item.GetComponent(@class));
			}

			mSubProperty = list.ToArray();

			// An empty sub-property array leaves the type null.
			if (mSubPropertyLogic == null && mSubProperty.Length > 0)
			{
				mSubPropertyLogic = mSubProperty[0].GetType();
			}
		}
	}
}

/*
 * Keeps one tooltip controller alive across scene loads and shows item or skill tooltips in one
 * shared window. The first show call instantiates the "CommonUI/ToolTip" prefab and keeps its
 * CustomWindow. Each show then adds a tooltip script looked up by name, opens the window through
 * Dialog, and calls that script's public Set method by reflection with the item or skill.
 * ClosTooltip closes the same window with DialogState.Ok.
 */
using UnityEngine;
using System;
using System.Reflection;

public class TooltipLogicControl : MonoBehaviour
{
	/// <summary>
	/// Taken by whichever runs first: the instance getter, Awake or OnEnable. A component that
	/// arrives later doesn't replace it.
	/// </summary>
	private static TooltipLogicControl mInstance = null;
	private CustomWindow mTipWindow = null;

	
	/// <summary>
	/// test iff an instance of the TooltipLogicControl exists
	/// </summary>
	public static bool isActive
	{
		get
		{
			return mInstance != null;
		}
	}


	/// <summary>
	/// Acccess point to the singleton TooltipLogicControl
	/// </summary>
	public static TooltipLogicControl instance
	{
		get
		{
			// Lookup order is the cached field, then any TooltipLogicControl in the scene, then a
			// new persistent object named "_TooltipLogicControl".
			if(mInstance == null)
			{
				mInstance = FindObjectOfType (typeof(TooltipLogicControl)) as TooltipLogicControl;
				
				if(mInstance == null)
				{
					GameObject go = new GameObject ("_TooltipLogicControl");
					DontDestroyOnLoad(go);
					mInstance = go.AddComponent<TooltipLogicControl>();
				}
			}
			return mInstance;
		}
	}

	void Awake ()
	{
		if (mInstance == null)
		{
			mInstance = this;
			DontDestroyOnLoad(gameObject);
		}
	}

	void OnEnable ()
	{
		if (mInstance == null)
		{
			mInstance = this;
		}
	}
	
	/// <summary>
	/// Builds the window only while mTipWindow is null. A destroyed window compares equal to null
	/// in Unity, so a fresh copy is instantiated on the next show.
	/// </summary>
	private void Validate()
	{
		if(mTipWindow == null)
		{
			GameObject window = Instantiate(PrefabPool.instance.GetPrefabByKeyName("CommonUI/ToolTip")) as GameObject;
			mTipWindow = window.GetComponent<CustomWindow>();
			if(mTipWindow == null)
			{
				mTipWindow = window.AddComponent<CustomWindow>();
			}
		}
	}
	
	public void ShowComsumeItemTip(ConsumeItemConfig config)
    {
		Validate();

        if (mTipWindow != null)
        {
			GameObject go = mTipWindow.gameObject;
			string scriptname = "BagpackTooltip";
			// The script type is resolved through AssemblyManager first and through Type.GetType
			// only if that returns null.
			Type type = AssemblyManager.Instance.GetClassTypeByName(scriptname);
			if(type != null)
			{
				go.AddComponent(type);
			}
			else{
				type = Type.GetType(scriptname);
				go.AddComponent(type);
			}
           	// The window is shown before Set fills in its content.
           	Dialog.ShowWindow(go, true, false, DialogFadeType.FromCenter);
			object[] param = new object[1]{config};
			object obj = go.GetComponent(type);
			// Set is bound by name at runtime, so the tooltip script needs a public instance Set
			// that accepts a ConsumeItemConfig. A missing or mismatched method fails only here,
			// when the tip is shown.
			type.InvokeMember("Set",BindingFlags.Public | BindingFlags.Instance | BindingFlags.InvokeMethod,null,obj,param);
        }
   }

	public void ShowSkillItemTip(SkillObject skill)
	{
		Validate();
		
		if (mTipWindow != null)
		{
			GameObject go = mTipWindow.gameObject;
			string scriptname = "SkillTooltip";
			Type type = AssemblyManager.Instance.GetClassTypeByName(scriptname);
			if(type != null)
			{
				go.AddComponent(type);
			}
			else{
				type = Type.GetType(scriptname);
				go.AddComponent(type);
			}
			Dialog.ShowWindow(go, true, false, DialogFadeType.FromCenter);
			object[] param = new object[1]{skill};
			object obj = go.GetComponent(type);
			// Same reflective call as the item tip, so SkillTooltip needs a public instance Set
			// that accepts a SkillObject.
			type.InvokeMember("Set",BindingFlags.Public | BindingFlags.Instance | BindingFlags.InvokeMethod,null,obj,param);
		}
	}
	
	public void ClosTooltip()
	{
		if(mTipWindow != null)
		{
			mTipWindow.CloseWindow(DialogState.Ok);
		}
	}
}

/*
 * Keeps one persistent ConfigManager object and uses it to load every config table at once. OnInit
 * loads each TextAsset under Resources/TextAssets/Config, finds the class named like the asset,
 * and calls that class's static ReadConfig(byte[]) by reflection. A static flag makes later OnInit
 * calls do nothing.
 */
using UnityEngine;
using System;

public class ConfigManager : MonoBehaviour
{
	private static ConfigManager mInstance;
	public AssetBundleCreateRequest BundleRequest;

	public static bool isActive
	{
		get
		{
			return mInstance != null;
		}
	}
	public static ConfigManager instance
	{
		get
		{
			// When the scene holds no ConfigManager, a new object is created that survives scene
			// loads.
			if (mInstance == null)
			{
				mInstance = FindObjectOfType(typeof (ConfigManager)) as ConfigManager;

				if (mInstance == null)
				{
					GameObject go = new GameObject("ConfigManager");
					DontDestroyOnLoad(go);
					mInstance = go.AddComponent<ConfigManager>();
				}
			}
			return mInstance;
		}
	}
	
	void Awake()
	{
		// The first instance to wake registers itself and persists; a later one leaves mInstance
		// unchanged.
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
	private static bool bInit = false;
	public void OnInit() {
		if (bInit) return;
		UnityEngine.Object[] objs = null as UnityEngine.Object[];
		objs = Resources.LoadAll ("TextAssets/Config", typeof(TextAsset));
		foreach (TextAsset ta in objs) {
			// Type.GetType returns null when no class matches the asset name, and InvokeMember on
			// null then throws, leaving bInit false.
			Type type = Type.GetType (ta.name);
			byte[] bytes = ta.bytes;
			object[] parameters = new object[]{bytes};
			type.InvokeMember("ReadConfig", System.Reflection.BindingFlags.InvokeMethod|System.Reflection.BindingFlags.Public|
				System.Reflection.BindingFlags.Static, null, null, parameters);
		}
		bInit = true;

	}


}

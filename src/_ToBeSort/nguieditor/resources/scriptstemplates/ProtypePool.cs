/*
 * Keeps a per-category pool of UI item GameObjects and a lazily loaded set of shared atlases
 * behind a singleton that survives scene loads. SpawnObject hands out a parked object for the
 * category, or instantiates the matching CommonUI prefab from PrefabPool. DespawnObject
 * deactivates an object, reparents it under the pool and stores it for reuse. GetAtlas
 * instantiates the AtlasPool prefab on its first call and then returns one of that prefab's
 * atlases.
 */
using UnityEngine;
using System.Collections.Generic;

public class ProtypePool : MonoBehaviour
{
	/// <summary>
	/// Singleton reference, set by Awake, OnEnable or the instance getter, whichever runs first.
	/// </summary>
	private static ProtypePool mInstance;
	/// <summary>
	/// Parked objects per category. A category gets its list on its first despawn.
	/// </summary>
	protected Dictionary<ProtypeType , BetterList<GameObject>> mDictionary;
	/// <summary>
	/// Prefab source, taken in Awake, so SpawnObject and GetAtlas depend on Awake having run.
	/// </summary>
	protected PrefabPool mPrefabPool;
	/// <summary>
	/// Created on the first GetAtlas call and reused afterwards.
	/// </summary>
	protected UIAtlasProtype mAtlasProtype;

	public enum ProtypeType
	{
        TankItem = 1,
        TaskItem,
        MailItem,
        ChatItem,
        AlertItem,
        LegionSearchCache,
        LegionSearchItem,
		DeckItem,
        BagItem,
	}

    public enum AtlasType
	{
		IconAtlas = 1,
		CoatAtlas,
        CoatAtlas2,
	}

	public static bool isActive { get { return mInstance != null; } }

	/// <summary>
	/// Looks for an existing pool in the scene first. Only when none is found does it create one on
	/// a new object kept across scene loads. AddComponent runs Awake on that object, which sets up
	/// the dictionary and prefab source before the getter returns.
	/// </summary>
	public static ProtypePool instance
	{
		get
		{
			if (mInstance == null)
			{
                mInstance = FindObjectOfType(typeof(ProtypePool)) as ProtypePool;
                
				// Create a new instance object if one doesn't exist already
				if (mInstance == null)
				{
					GameObject obj = new GameObject("ProtypePool");
                    DontDestroyOnLoad(obj);

					// Add the instance manager to the object
                    mInstance = obj.AddComponent<ProtypePool>();
				}
			}
			return mInstance;
		}
	}

	private void Awake()
	{
		// Set the static instance reference
		if (mInstance == null)
		{
			mInstance = this;
            DontDestroyOnLoad(gameObject);
		}

        mDictionary = new Dictionary<ProtypeType, BetterList<GameObject>>();

        mPrefabPool = PrefabPool.instance;
	}

	private void OnEnable()
	{
        if (mInstance == null)
        {
            mInstance = this;
        }
    }

    /// <summary>
    /// Reuse takes the oldest parked object at index 0. That object comes back still inactive and
    /// parented under the pool, so the caller must reparent and activate it. When the category has
    /// no list or an empty one, a fresh instance is returned instead.
    /// </summary>
    public GameObject SpawnObject(ProtypeType type)
    {
        BetterList<GameObject> objCached = null;
        GameObject iobj = null;

        if (mDictionary.ContainsKey(type))
        {
            objCached = mDictionary[type];
            if (objCached.size > 0)
            {
                iobj = objCached[0];
                objCached.RemoveAt(0);
                return iobj;
            }
        }

        iobj = Instantiate(GetPrefabeByType(type)) as GameObject;

        return iobj;
    }

    private GameObject GetPrefabeByType(ProtypeType type)
    {
        GameObject go = null;
        // Each of the nine ProtypeType members has a case here. Whether its key resolves to a
        // prefab depends on PrefabPool.
        switch (type)
        {
            case ProtypeType.TankItem:
                go = mPrefabPool.GetPrefabByKeyName("CommonUI/TankItem");
                break;
            case ProtypeType.TaskItem:
                go = mPrefabPool.GetPrefabByKeyName("CommonUI/TaskItem");
                break;
            case ProtypeType.MailItem:
                go = mPrefabPool.GetPrefabByKeyName("CommonUI/MailItem");
                break;
            case ProtypeType.ChatItem:
                go = mPrefabPool.GetPrefabByKeyName("CommonUI/ChatItem");
                break;

            case ProtypeType.AlertItem:
                go = mPrefabPool.GetPrefabByKeyName("CommonUI/DialogAlert");
                break;
            case ProtypeType.LegionSearchCache:
                go = mPrefabPool.GetPrefabByKeyName("CommonUI/LegionSearchCacheSprite");
                break;
            case ProtypeType.LegionSearchItem:
                go = mPrefabPool.GetPrefabByKeyName("CommonUI/LegionSearchItem");
                break;
			case ProtypeType.DeckItem:
				go = mPrefabPool.GetPrefabByKeyName("CommonUI/DeckItem");
				break;
            case ProtypeType.BagItem:
                go = mPrefabPool.GetPrefabByKeyName("CommonUI/BagItem");
                break;
            default:
                break;
        }
        return go;
    }

    /// <summary>
    /// The object is deactivated and reparented before it is stored. Despawning the same object
    /// twice stores it twice, so two later spawns would return it.
    /// </summary>
    public void DespawnObject(GameObject obj, ProtypeType type)
    {
        BetterList<GameObject> objCached = null;
        DeActiveObject(obj);

        if (mDictionary.ContainsKey(type))
        {
            objCached = mDictionary[type];
            if (objCached != null)
            {
                objCached.Add(obj);
                mDictionary[type] = objCached;
                return;
            }
        }

        // The first despawn for a category creates that category's list.
        objCached = new BetterList<GameObject>();
        objCached.Add(obj);
        mDictionary.Add(type, objCached);
    }

    private void DeActiveObject(GameObject obj)
    {
        // Parking objects under the pool's transform ties them to the pool instead of to the
        // screen that released them.
        obj.transform.parent = this.transform;
        NGUITools.SetActive(obj, false);
    }


    public UIAtlas GetAtlas(AtlasType type)
    {
        UIAtlas atlas = null;
        // The AtlasPool prefab is instantiated only once. Its UIAtlasProtype component is cached
        // and serves all later calls.
        if (mAtlasProtype == null)
        {
            GameObject go = Instantiate(mPrefabPool.GetPrefabByKeyName("CommonUI/AtlasPool")) as GameObject;

            mAtlasProtype = go.GetComponent<UIAtlasProtype>();
        }

        // An AtlasType without a case returns null. All three current members have a case.
        switch (type)
        {
            case AtlasType.CoatAtlas:
                atlas = mAtlasProtype.CoatAtlas;
                break;
            case AtlasType.IconAtlas:
                atlas = mAtlasProtype.IconAtlas;
                break;
            case AtlasType.CoatAtlas2:
                atlas = mAtlasProtype.CoatAtlas2;
                break;
            default:
                break;
        }

        return atlas;
    }
}

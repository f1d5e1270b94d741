/*
 * Keeps one scene-wide object pool for effects, debris, drop items and tanks, reached through a
 * lazily found or created singleton. Each family has a spawn method and a despawn method. The
 * spawn method pops a cached instance from a per-type stack, or instantiates the matching prefab
 * and stamps a tag component with the type. The despawn method reads that tag back, pushes the
 * object onto the same stack, deactivates it and parents it under the pool. A stack for a type is
 * only created on spawn, so despawning an object whose type was never spawned destroys it instead.
 * Pooled UI objects are parked under a separate container beneath the NGUI root.
 */
using UnityEngine;
using System.Collections.Generic;

public class PoolManager : MonoBehaviour {
	
	/// <summary>
	/// Cached singleton; filled on first Instance access and reused afterwards.
	/// </summary>
	private static PoolManager mIns;
	
	/// <summary>
	/// Resolution order: first a root-level object named _Pool_, then an instance of the
	/// Prefabs/Pool resource renamed to _Pool_, then a new empty _Pool_ object with a PoolManager
	/// added; whichever wins, its PoolManager component is cached.
	/// </summary>
	public static PoolManager Instance {
		get {
			if (mIns == null) {
				GameObject go = GameObject.Find("/_Pool_");
				if (go == null) {
					Object gameObj = Resources.Load("Prefabs/Pool");
					if (gameObj != null) {
						go = Instantiate(gameObj) as GameObject;
						go.name = "_Pool_";
					}
					if (gameObj == null) {
						go = new GameObject("_Pool_", typeof(PoolManager));
					}
				}
				mIns = go.GetComponent<PoolManager>();
			}
			return mIns;
		}
	}
	
	private Transform mUIPoolObj;
	/// <summary>
	/// Container for pooled UI objects, found or created on first use as a _Pool_ child of the
	/// first UIRoot in the scene, so those objects stay inside the NGUI hierarchy.
	/// </summary>
	private Transform uiPoolObj {
		get {
			if (mUIPoolObj == null) {
				UIRoot root = FindObjectOfType<UIRoot>();
				mUIPoolObj = root.transform.FindChild("_Pool_");
				if (mUIPoolObj == null) {
					mUIPoolObj = NGUITools.AddChild(root.gameObject, new GameObject("_Pool_").transform).transform;
				}
			}
			return mUIPoolObj;
		}
	}
	/// <summary>
	/// The UI container sits under the UIRoot rather than under this object, so it is not destroyed
	/// along with it and is removed explicitly here.
	/// </summary>
	private void OnDestroy() {
		if (mUIPoolObj != null) {
			Destroy(mUIPoolObj.gameObject);
		}
	}
	
	/// <summary>
	/// Prefabs for destroy objects, indexed by the integer value of ObjDestroyType; a null slot
	/// makes SpawnDestroyObject return null.
	/// </summary>
	[SerializeField]
	private GameObject[] DestroyObjPfb;
	
	public GameObject TextCriticalPfb;
	public GameObject TextDodgePfb;
	public GameObject SmokePfb;
	public GameObject bulletPfb;
	public GameObject hitEffectPfb;
	public GameObject fireEffectPfb;
	public GameObject destroyEffectPfb;
	public GameObject destroyEffectPfb2;
	public GameObject destroyEffectSmoke;
	public GameObject destroyEffectWater;
	public GameObject treeDownEffectPfb;
	public GameObject treeDownLeafEffectPfb;
	public GameObject killEffectPfb;
	public GameObject InvinciblePfb;
	public GameObject destroyTankEffectPfb;
	public GameObject parachutePfb;
	public GameObject airPlane;
	public GameObject battleAlertPfb;
	public GameObject[] dropItemList;
	public GameObject dropItemPfb;
	
	public GameObject fallDownTreePfb;
	public GameObject fallDownTree13Pfb;
	public GameObject fallDownTree16Pfb;
	
	public Material tankOriginalBodyMaterial;
	public Material tankOriginalTackMaterial;
	
	public Texture[] tankCoatingList;
	public Texture[] tankDecalList;
	public GameObject[] tankPfbList;
	
	
	
	/// <summary>
	/// One LIFO stack per key for each family, so the most recently returned instance is the next
	/// one handed out.
	/// </summary>
	private Dictionary<PoolObjectType, Stack<GameObject>> objPool = new Dictionary<PoolObjectType, Stack<GameObject>>();
	private Dictionary<ObjDestroyType, Stack<GameObject>> destroyObjPool = new Dictionary<ObjDestroyType, Stack<GameObject>>();
	private Dictionary<uint, Stack<GameObject>> dropItemPool = new Dictionary<uint, Stack<GameObject>>();
	private Dictionary<int, Stack<GameObject>> tankPool = new Dictionary<int, Stack<GameObject>>();
	
	/// <summary>
	/// Spawns and at once returns one instance, so the type's stack exists and holds a ready object
	/// before its first real use.
	/// </summary>
	public void PreSpawnObject(PoolObjectType type) {
		GameObject obj = SpawnObject(type);
		DespawnObject(obj, false);
	}
	
	public GameObject SpawnObject(PoolObjectType type) {
		GameObject gameObj = null;
		if (!objPool.ContainsKey(type)) {
			objPool[type] = new Stack<GameObject>();
		}
		
		Stack<GameObject> pool = objPool[type];
		// Pooled instances come back exactly as they were despawned: inactive and at local zero
		// under a pool container, so the caller must activate and place them.
		if (pool.Count > 0) {
			gameObj = pool.Pop();
			return gameObj;
		}
		
		switch (type) {
		case PoolObjectType.HitEffect:
			gameObj = Instantiate(hitEffectPfb) as GameObject;
			break;
		case PoolObjectType.Bullet:
			gameObj = Instantiate(bulletPfb) as GameObject;
			break;
		case PoolObjectType.FireEffect:
			gameObj = Instantiate(fireEffectPfb) as GameObject;
			break;
		case PoolObjectType.DestroyEffectFire:
			gameObj = Instantiate(destroyEffectPfb) as GameObject;
			break;
		case PoolObjectType.DestroyEffectWood:
			gameObj = Instantiate(destroyEffectPfb2) as GameObject;
			break;
		case PoolObjectType.DestroyEffectSmoke:
			gameObj = Instantiate(destroyEffectSmoke) as GameObject;
			break;
		case PoolObjectType.DestroyEffectWater:
			gameObj = Instantiate(destroyEffectWater) as GameObject;
			break;
		case PoolObjectType.Parachute:
			gameObj = Instantiate(parachutePfb) as GameObject;
			break;
		case PoolObjectType.AirPlane:
			gameObj = Instantiate(airPlane) as GameObject;
			break;
		case PoolObjectType.TreeDownEffect:
			gameObj = Instantiate(treeDownEffectPfb) as GameObject;
			break;
		case PoolObjectType.KillEffect:
			gameObj = Instantiate(killEffectPfb) as GameObject;
			break;
		case PoolObjectType.BuffInvincible:
			gameObj = Instantiate(InvinciblePfb) as GameObject;
			break;
		case PoolObjectType.DestroyTankEffect:
			gameObj = Instantiate(destroyTankEffectPfb) as GameObject;
			break;
		case PoolObjectType.BattleAlertIconSprite:
			gameObj = Instantiate(battleAlertPfb) as GameObject;
			break;
		case PoolObjectType.DropItemEffect:
			gameObj = Instantiate(dropItemPfb) as GameObject;
			break;
		case PoolObjectType.FallDownTree:
			gameObj = Instantiate(fallDownTreePfb) as GameObject;
			break;
		case PoolObjectType.FallDownTree13:
			gameObj = Instantiate(fallDownTree13Pfb) as GameObject;
			break;
		case PoolObjectType.FallDownTree16:
			gameObj = Instantiate(fallDownTree16Pfb) as GameObject;
			break;
		case PoolObjectType.TreeDownLeafEffect:
			gameObj = Instantiate(treeDownLeafEffectPfb) as GameObject;
			break;
		case PoolObjectType.CriticalText:
			gameObj = Instantiate(TextCriticalPfb) as GameObject;
			break;
		case PoolObjectType.DodgeText:
			gameObj = Instantiate(TextDodgePfb) as GameObject;
			break;
		default:
			break;
		}
		
		// The tag records the type so that DespawnObject can find the matching stack later.
		PoolController pc = gameObj.GetComponent<PoolController>();
		if (pc == null) {
			pc = gameObj.AddComponent<PoolController>();
		}
		pc.type = type;
		
		return gameObj;
	}
	
	/// <summary>
	/// Objects without a PoolController fall through to DespawnDestroyObject, which destroys
	/// anything carrying neither tag, so any object may be passed here.
	/// </summary>
	public void DespawnObject(GameObject obj, bool isUI = false) {
		if (obj == null) {
			return;
		}
		PoolController pc = obj.GetComponent<PoolController>();
		if (pc == null) {
			DespawnDestroyObject(obj);
			return;
		}

		PoolObjectType type = pc.type;
		Stack<GameObject> pool = null;
		if (objPool.ContainsKey(type)) {
			pool = objPool[type];
		}
		
		// The stack exists only if this type was spawned through SpawnObject before; otherwise the
		// object is destroyed rather than pooled.
		if (pool != null) {
			pool.Push(obj);
			
			// Battle alert icons and callers passing isUI go under the UI container; everything
			// else goes under this object.
			if (type == PoolObjectType.BattleAlertIconSprite || isUI) {
				obj.transform.parent = uiPoolObj;
			} else {
				obj.transform.parent = gameObject.transform;
			}
			obj.transform.localPosition = Vector3.zero;
			GameUtil.SetLayer(obj, 0);
			obj.SetActive(false);
			
			// Detaches the pool object itself from any parent it has been placed under.
			gameObject.transform.parent = null;
		} else {
			Destroy(obj);
		}
	}
	
	public GameObject SpawnDestroyObject(ObjDestroyType type) {
		GameObject gameObj = null;
		if (!destroyObjPool.ContainsKey(type)) {
			destroyObjPool[type] = new Stack<GameObject>();
		}
		
		Stack<GameObject> pool = destroyObjPool[type];
		if (pool.Count > 0) {
			gameObj = pool.Pop();
			return gameObj;
		}

		// Example: a type whose enum value is 3 instantiates DestroyObjPfb[3].
		int idx = (int)type;
		if (DestroyObjPfb[idx] == null) {
			return null;
		}
	
		gameObj = Instantiate(DestroyObjPfb[idx]) as GameObject;
		
		ObjDestroyPoolController pc = gameObj.GetComponent<ObjDestroyPoolController>();
		if (pc == null) {
			pc = gameObj.AddComponent<ObjDestroyPoolController>();
		}
		pc.type = type;

		return gameObj;
	}
	
	/// <summary>
	/// Mirrors DespawnObject for destroy objects, but always parents under this object and leaves
	/// the layer unchanged.
	/// </summary>
	public void DespawnDestroyObject(GameObject obj) {
		if (obj == null) {
			return;
		}
		
		ObjDestroyPoolController pc = obj.GetComponent<ObjDestroyPoolController>();
		if (pc == null) {
			Destroy(obj);
			return;
		}
		
		ObjDestroyType type = pc.type;
		Stack<GameObject> pool = null;
		if (destroyObjPool.ContainsKey(type)) {
			pool = destroyObjPool[type];
		}
		
		if (pool != null) {
			pool.Push(obj);
			obj.transform.parent = gameObject.transform;
			obj.transform.localPosition = Vector3.zero;
			obj.SetActive(false);
		} else {
			Destroy(obj);
		}
	}
	
	public GameObject CreateDropItem(uint type) {
		// Out-of-range ids fall back to entry 0; with four prefabs, type 7 spawns and pools as
		// type 0.
		if (type >= dropItemList.Length) {
			type = 0;
		}
		
		GameObject gameObj = null;
		if (!dropItemPool.ContainsKey(type)) {
			dropItemPool[type] = new Stack<GameObject>();
		}
		
		Stack<GameObject> pool = dropItemPool[type];
		if (pool.Count > 0) {
			gameObj = pool.Pop();
			return gameObj;
		}

		gameObj = Instantiate(dropItemList[type]) as GameObject;
		
		DropItem pc = gameObj.GetComponent<DropItem>();
		if (pc == null) {
			pc = gameObj.AddComponent<DropItem>();
		}
		// Stamped with the clamped type, so the item returns to the same stack it was drawn from.
		pc.type = type;

		return gameObj;
	}
	
	/// <summary>
	/// Tagged drop items whose stack exists are pooled, not destroyed; only untagged items or types
	/// with no stack are destroyed.
	/// </summary>
	public void DestroyDropItem(GameObject obj) {
		if (obj == null) {
			return;
		}
		
		DropItem pc = obj.GetComponent<DropItem>();
		if (pc == null) {
			Destroy(obj);
			return;
		}
		
		uint type = pc.type;
		Stack<GameObject> pool = null;
		if (dropItemPool.ContainsKey(type)) {
			pool = dropItemPool[type];
		}
		
		if (pool != null) {
			pool.Push(obj);
			obj.transform.parent = gameObject.transform;
			obj.transform.localPosition = Vector3.zero;
			obj.SetActive(false);
		} else {
			Destroy(obj);
		}
	}
	
	/// <summary>
	/// Ids out of range at either end fall back to the first texture; with three coatings, id 5 or
	/// -1 returns entry 0. GetDecal clamps the same way.
	/// </summary>
	public Texture GetCoating(int id) {
		if (id < 0 || id >= tankCoatingList.Length) {
			id = 0;
		}
		return tankCoatingList[id];
	}
	
	public Texture GetDecal(int id) {
		if (id < 0 || id >= tankDecalList.Length) {
			id = 0;
		}
		return tankDecalList[id];
	}
	
	/// <summary>
	/// Ids at or past the end of tankPfbList fall back to prefab 0 before the pool lookup.
	/// </summary>
	public GameObject CreateTank(int type) {
		if (type >= tankPfbList.Length) {
			type = 0;
		}
		
		GameObject gameObj = null;
		if (!tankPool.ContainsKey(type)) {
			tankPool[type] = new Stack<GameObject>();
		}
		
		Stack<GameObject> pool = tankPool[type];
		if (pool.Count > 0) {
			gameObj = pool.Pop();
			return gameObj;
		}
		
		gameObj = Instantiate(tankPfbList[type]) as GameObject;
		
		TankTypeController pc = gameObj.GetComponent<TankTypeController>();
		if (pc == null) {
			pc = gameObj.AddComponent<TankTypeController>();
		}
		pc.type = type;
		
		return gameObj;
	}
	
	/// <summary>
	/// Like DestroyDropItem, this pools tagged tanks and destroys only untagged ones or those whose
	/// type has no stack.
	/// </summary>
	public void DestroyTank(GameObject obj) {
		if (obj == null) {
			return;
		}
		
		TankTypeController pc = obj.GetComponent<TankTypeController>();
		if (pc == null) {
			Destroy(obj);
			return;
		}
		
		int type = pc.type;
		Stack<GameObject> pool = null;
		if (tankPool.ContainsKey(type)) {
			pool = tankPool[type];
		}
		
		if (pool != null) {
			pool.Push(obj);
			
			// Resets materials through the tank's TankMaterialController, when it has one, before
			// the tank is parked for reuse.
			TankMaterialController mc = obj.GetComponent<TankMaterialController>();
			if (mc != null) {
				mc.OnResetMaterial();
			}
			
			obj.transform.parent = gameObject.transform;
			obj.transform.localPosition = Vector3.zero;
			obj.SetActive(false);
		} else {
			Destroy(obj);
		}
	}
}

/*
 * Tracks the pickup items dropped in a battle scene and spawns the flyover plane. init collects
 * the world positions of the children under the scene's DropPlace object. AddItem spawns a pooled
 * DropItem either at one of those positions or at a decompressed map position sent with the item
 * info, and keeps it in DropItems. Each spawned item gets OnDropItemPickup as its callback, so
 * when it is picked up or expires it removes itself from the list. SyncPickItem lets a network
 * notice trigger that same path by item id.
 */
using UnityEngine;
using System.Collections.Generic;
using game_common.net_msg;

public class DropItemController : MonoBehaviour 
{
	/// <summary>
	/// World positions of the DropPlace children, in child order, as filled by init.
	/// </summary>
	private List<Vector3> mDropPosList = new List<Vector3>();	
	private List<DropItem> mDropItems = new List<DropItem>();
	
	public List<DropItem>	DropItems{
		get{return mDropItems;}
	}
			
	public void init()
	{
		Transform te = transform.root.FindChild("/DropPlace");
		if (te != null)
		{
			for (int i=0;i<te.childCount;i++)
			{
				Transform p = te.GetChild(i);
				mDropPosList.Add(p.position);			
			}
		}
	}
		
	public void OnDropItemPickup(Transform trans)
	{
		DropItem dropItem = trans.GetComponent<DropItem>();
		if (dropItem != null)
		{
			mDropItems.Remove(dropItem);
		}
	}
	
	public void AddAirPlane()
	{		
		GameObject camera = CameraSmoothFollow.GetMainCamera().gameObject;		
		Quaternion rot = Quaternion.Euler(0, camera.transform.eulerAngles.y, 0);
		// The plane flies 10 units above the camera and 50 ahead along the camera's yaw. It starts
		// 50 to the right of that point and ends 150 to its left, so it covers 200 units in 10 s
		// at 20 units per second.
		Vector3 endPos = camera.transform.position + Vector3.up*10f + rot*Vector3.forward*50f;
		Vector3 start1 = endPos + rot*Vector3.left*150f;
		Vector3 start2 = endPos + rot*Vector3.right*50f;
		CreateAirPlane(start2, start1, 10f);
	}
	
	// 地图区域组队放置道具的地点
	public DropItem AddItem(PickItemInfo kInfo)
	{
		// born_place is 1-based: a value of 1 picks the first DropPlace child, so init must have
		// run before any item with born_place above zero arrives.
		if (kInfo.born_place > 0)
		{			
			Vector3[] positions = mDropPosList.ToArray();
			Vector3 dropDownPos = positions[kInfo.born_place - 1];
			
			GameObject itemObj = PoolManager.Instance.CreateDropItem(kInfo.type);
			GameUtil.SetLayer(itemObj, 8);
			DropItem item = itemObj.GetComponent<DropItem>();				
			item.StartDrop(kInfo, dropDownPos, OnDropItemPickup);
			mDropItems.Add(item);			
			
			return item;
		}
		
		// 大区战场的道具地点		
		Vector3 mapPos = Vector3.zero;	
		mapPos.x = kInfo.pos_x;		
		mapPos.z = kInfo.pos_z;
		mapPos = GameController.instance.DecompressPos(mapPos);
		GameObject itemObj2 = PoolManager.Instance.CreateDropItem(kInfo.type);
		GameUtil.SetLayer(itemObj2, 8);
		DropItem item2 = itemObj2.GetComponent<DropItem>();		
		item2.StartDrop(kInfo, mapPos, OnDropItemPickup);
		mDropItems.Add(item2);
		return item2;
	}
	
	public void SyncPickItem(uint itemId)
	{
		foreach(DropItem dropItem in mDropItems)
		{
			if (dropItem.data.id == itemId)
			{
				DungeonManager.instance.RemovePickItem(dropItem.data);
				dropItem.PickupDropItem();					
				// Return right after the match: PickupDropItem calls back into OnDropItemPickup,
				// which removes the item from mDropItems, and continuing this foreach over the
				// changed list would throw.
				return;
			}
		}
	}
	
	void CreateAirPlane(Vector3 startPos, Vector3 targetPos, float flyTime)
	{
		GameObject obj = PoolManager.Instance.SpawnObject(PoolObjectType.AirPlane);
		AirPlane airplane = obj.GetComponent<AirPlane>();
		airplane.StartFly(startPos, targetPos, flyTime);
	}
	
	private void PickupDropItem(Transform target)
	{
		mDropPosList.Add(target.position);
	}
		
	void Update ()
	{
		if(Input.GetKeyDown(KeyCode.X))
		{
			BattleAlertIcon.Show(BattleAlertIcon.BattleAlertIconType.Energy,15);
		}
	}
}

/*
 * Keeps five parts numbered 1 to 5 and refreshes them from the current tank. Initialize must run
 * first, since it builds the list. Each refresh reads a cost from the tank's blueprint config by
 * reflection and passes it to the part in a PartData.
 */
using UnityEngine;

public class PartManager
{
	BetterList<Part> mPartList;
	int Size;
	public PartManager()
	{
	}

	static public PartManager  instance{
		get{
			return NSingleton.GetScriptSingleton<PartManager>(true);
		}
	}
	public void Initialize()
	{
		//初始化配件信息
		mPartList = new BetterList<Part>();
		Size = 5;
		for (int i=0;i<Size; i++) {
			Part part = new Part(null,i+1);
			
			mPartList.Add(part);
		}
	}
	
	//更新配件
	public void UpdatePartInfo()
	{
		game_common.net_msg.TankData tankData =TankManager.instance.CurrenTank;
		if (tankData == null)
			return;
		BlueprintTankBaseInfo tb = BlueprintTankBaseInfo.ReadConfigItem (tankData.type);
		for (int i=0; i<Size; i++) {
			Part part = mPartList[i];
			int index = i+1;
			int cost=0;
			// Part 3 reads the field Cost3; a missing field or config entry leaves the cost at 0.
			var fieldType_Cost=typeof(BlueprintTankBaseInfo).GetField("Cost"+index);
			if(fieldType_Cost!=null&&tb!=null)
			{
				 cost=(int)fieldType_Cost.GetValue(tb);
			}
			PartData pt=new PartData(index,tankData,cost);
			part.UpdateData(pt);
			
			
			
		}
		
	}
	
	public Part[] GetParts()
	{
		return mPartList.ToArray ();
	}
}

/*
 * Fills a horizontal list of selectable items in one of three modes (tanks, garages, or coats) and
 * reports the chosen entry through OnSelectTankCallback. Each Update* method resets state when the
 * mode changes, sets mCurrentType, lays out enough items and fills them. The tank and garage modes
 * fill through a coroutine that waits one fixed update. When the list centers on a child,
 * OnGeometryUpdated turns that into a selection for the current mode. When nothing is selected
 * yet, an item is auto-clicked: the current tank, garage or coat, or type 1 as the fallback.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using game_common.net_msg;
public class TankUpdateControl : MonoBehaviour
{
	
	public delegate void SelectTankDelegate(BaseObject tank , PartType type , TankData data);
	
	[SerializeField]
	UIScrollView ScrollView = null;
	
	[SerializeField]
	TankItemControl TankItemCtr = null;
	
	public SelectTankDelegate OnSelectTankCallback;
	
	UIPanel mTankPanel = null;
	
	UICenterOnChild mCenter = null;
	
	/// <summary>
	/// Last selected index. It is set to -1 when nothing is selected.
	/// </summary>
	int mIndexItem = -1;
    [HideInInspector]
	public TankItem mSelectTank = null;
	
	PartType mCurrentType = PartType.None;
	
	/// <summary>
	/// Stays false until an Update* call runs, and ResetData clears it. While false, centering
	/// events are ignored.
	/// </summary>
	bool bUpateData = false;
	
	/// <summary>
	/// Tank whose coats are listed. It is passed to the callback only in coat mode.
	/// </summary>
	TankData mCurrentTank = null;

	void Awake()
	{
		mTankPanel = ScrollView.GetComponentInChildren<UIPanel>();
		mCenter = ScrollView.GetComponentInChildren<UICenterOnChild >();

		// Subscribed here and removed in OnDestroy, so the handler never outlives this component.
		mCenter.onCenter += OnGeometryUpdated;
	}


	void OnDestroy()
	{
		mCenter.onCenter -= OnGeometryUpdated;
	}
	/// <summary>
	/// Runs when the scroll view centers on a child. It reads that child's mIndex and selects it in
	/// the current mode.
	/// </summary>
	void OnGeometryUpdated(GameObject obj)
	{
		if (!bUpateData)
			return;
		
		int index = obj.GetComponent<TankItem>().mIndex;
		
		OnSelectTankItem(index,mCurrentType);
		
		mIndexItem = index; 
		
	}
	/// <summary>
	/// The meaning of index differs by mode. In Part mode it is a tank type, because items are set
	/// with tank.Type. In Tank and Coat modes it is the list position passed to item.Set.
	/// </summary>
	void OnSelectTankItem(int index,PartType type )
	{
		if (type == PartType.Part)
		{
			Tank[] tanks = TankManager.instance.GetTanks();
			
			foreach (Tank t  in tanks)
			{
				
				TankItem item = TankItemCtr.TankItemByIndex(t.Type);
				
				// Every item is visited so that all but the matching one are deselected.
				if (index == t.Type)
				{
					item.IsSelected = true;
					
					BlueprintTankBaseInfo config = BlueprintTankBaseInfo.ReadConfigItem(t.Type);

					mSelectTank = item;
					
					// Only configs with Display equal to 1 load the model and fire a tank change.
					// Any other value loads model 0 and shows an alert, yet the callback below
					// still fires.
					if (config.Display == 1) {
						Notice.OnLoadTankModalByType.Fire(t.Type,true);
                        Notice.OnSelectTankChange.Fire(t.Type, PartType.Tank, 0);
					}
					else {
						Notice.OnLoadTankModalByType.Fire(0,false);
						Dialog.Alert(StringUtil.TANK_NOT_HAVE);
					}

					if (OnSelectTankCallback != null)
						OnSelectTankCallback(t,type,null);
				}
				else
					item.IsSelected = false;
				
			}
			mIndexItem = index;
			// If the selected item holds no object, the selection is cleared back to none.
			if (mSelectTank.Get() == null)
			{
				mSelectTank = null;
				mIndexItem = -1;
			} 
		}
		else if (type == PartType.Tank)
		{
			Garage[] garages = GarageManager.instance.GetGarages();
			
			var item = TankItemCtr.TankItemByIndex(index);
			
			Garage garage = null;
			// Scans the item list rather than the garage array, matching on the item's mIndex.
			foreach (TankItem item2 in TankItemCtr.TankItemList)
			{
				item = item2;
				if (item2.mIndex == index)
				{
					mSelectTank = item2;
					item.IsSelected = true;
					
					garage = item2.Get() as Garage;
					
					TankData tank = garage.GetNetObject() as TankData;
					Notice.OnLoadTankModalByType.Fire(garage.Type,false);
                    Notice.OnSelectTankChange.Fire(garage.Type, PartType.Tank, 0);
					
					if (OnSelectTankCallback != null)
						OnSelectTankCallback(garage,type,null);

				}
				else
					item.IsSelected = false;
			}
		}
		else if (type == PartType.Coat)
		{
			TankItem item = null ;
			
			Coat coat = null;
			
			// Same scan as garage mode, but the coat type is reported and mCurrentTank is passed
			// to the callback.
			foreach (TankItem item2 in TankItemCtr.TankItemList)
			{
				item = item2;
				if (item2.mIndex == index)
				{
					mSelectTank = item2;
					item.IsSelected = true;
					
					coat = item2.Get() as Coat;

                    Notice.OnSelectTankChange.Fire(0, PartType.Coat, coat.Type);

					if (OnSelectTankCallback != null)
						OnSelectTankCallback(coat,type,mCurrentTank);
				}
				else
					item.IsSelected = false;
			}
		}
	}



    /// <summary>
    /// Refills the existing items right away, without layout, reposition or auto-select. It relies
    /// on the item list having at least as many entries as tankData.
    /// </summary>
    public void UpdateTankDataOnly(Tank[] tankData)
    {
        for (int i = 0; i < tankData.Length; i++)
        {
            Tank tank = tankData[i];
            TankItem item = TankItemCtr.TankItemList[i];
            if (item != null)
            {
                item.Set(tank, tank.Type);
            }
        }
    }

	public void UpdateTankData(Tank[] tankData, int currTank)
	{
		// Reset only on a mode change, so refreshing the same mode keeps the current selection.
		if (mCurrentType != PartType.Part )
		{
			ResetData();
		}
		
		bUpateData = true;

		mCurrentType = PartType.Part;
		
		int size = tankData.Length;
		
		if (size != TankItemCtr.Size)
			TankItemCtr.LayoutTankItem(size);
		
		// Started by name so that StopAllCoroutines in ResetData can cancel a pending fill.
		StartCoroutine("onUpdateTankData", tankData);
	}
	
	private IEnumerator onUpdateTankData(Tank[] tankData)
	{
		// Waits one fixed update, presumably so the layout from LayoutTankItem is in place before
		// items are filled and repositioned.
		yield return new WaitForFixedUpdate();
		
		int size = tankData.Length;
		
		for (int i = 0; i < size; i++)
		{
			Tank tank = tankData[i];
			
			TankItem item = TankItemCtr.TankItemList[i];
			if (item != null)
			{
				item.Set(tank, tank.Type);
			}
			
		}
		TankItemCtr.Reposition();
		
		// A selection that survived the refresh is reported again instead of auto-clicking.
		if (mSelectTank != null && mSelectTank.Get() != null)
		{
			if (OnSelectTankCallback != null)
				OnSelectTankCallback(mSelectTank.Get() as Tank,PartType.Part ,null);
		}
		else
		{
            // Fallback chain: GarageConst.CurrentTank if it is non-zero, then TankManager's
            // current tank, then type 1.
            TankData tmptank=null;
            if (GarageConst.CurrentTank != 0)
            {
                tmptank = TankManager.instance.GetTankByType(GarageConst.CurrentTank);
            }
            else
            {
                tmptank = TankManager.instance.CurrenTank;
            }


           int type=1;
            if (tmptank!=null)
            {
                type= tmptank.type;
            }
			TankItem tankItem = TankItemCtr.TankItemByIndex(type);
			if (tankItem != null)
			{
				tankItem.OnClick();
            }

        }
	}
	
	public void UpdateGarageData(Garage[] garageData, int currGarage)
	{
		if (mCurrentType != PartType.Tank )
		{
			ResetData();
		}
		
		bUpateData = true;

		mCurrentType = PartType.Tank;
		
		int size = garageData.Length;
		
		// Lays out one slot more than there are garages, capped at BlueprintTankBaseInfo.Size. For
		// example, 3 garages with a Size of 5 gives 4 slots, and 5 garages gives 5. The loop below
		// fills only the garage slots.
		int max = Mathf.Min(size + 1, BlueprintTankBaseInfo.Size);
		
		if (max != TankItemCtr.Size)
			TankItemCtr.LayoutTankItem(max);
		TankItem item = null;
		for (int i = 0; i < size; i++)
		{
			Garage garage = garageData[i];
			
			
			item = TankItemCtr.TankItemList[i];
			
			if (item != null)
			{
				item.Set(garage, i);
			}
		}

		StartCoroutine("onUpdateGarageData" , currGarage);
	}
	
	private IEnumerator onUpdateGarageData(int currGarage)
	{
		yield return new WaitForFixedUpdate();
		
		TankItemCtr.Reposition();


		if (mSelectTank != null && mSelectTank.Get() != null)
		{
			if (OnSelectTankCallback != null)
				OnSelectTankCallback(mSelectTank.Get() as Garage,PartType.Tank ,null);
		}
		else
		{
			TankItem tankItem = null;
			
			int type = currGarage;
			
			// A currGarage of 0 means no garage was requested, so the same tank fallback chain as
			// in tank mode is used.
			if (type == 0 )
			{
				type = 1;
                TankData tmptank = null;
                if (GarageConst.CurrentTank != 0)
                {
                     tmptank = TankManager.instance.GetTankByType(GarageConst.CurrentTank);
                }
                else
                {
                     tmptank = TankManager.instance.CurrenTank;
                }
                if (tmptank != null)
                {
                    type = tmptank.type;
                }
			}
			
			// Looks the item up by type, unlike tank mode, which looks it up by index.
			tankItem = TankItemCtr.TankItemByType(type);
			
			if (tankItem != null)
			{
				tankItem.OnClick();
			}
			
							
		}
	}
	
	public void UpdateCoatData(Coat[] coatData, TankData tank)
	{
		if (mCurrentType != PartType.Coat)
		{
			ResetData();
		}
		
		bUpateData = true;
		
		mCurrentTank = tank;
		
		mCurrentType = PartType.Coat;
		
		int size = coatData.Length;
		
		if (size != TankItemCtr.Size)
			TankItemCtr.LayoutTankItem(size);
		
		TankItem item = null;
		for (int i = 0; i < size; i++)
		{
			Coat coat = coatData[i];
			
			item = TankItemCtr.TankItemList[i];
			
			if (item != null)
			{
				item.Set(coat,i);
			}
		}

        // Coat mode fills items synchronously and loads the tank's model without the flag that
        // Part mode passes as true.
        Notice.OnLoadTankModalByType.Fire(tank.type, false);

		if (mSelectTank != null && mSelectTank.Get() != null)
		{
			if (OnSelectTankCallback != null)
				OnSelectTankCallback(mSelectTank.Get() as Coat,PartType.Coat ,mCurrentTank);
		}
		else
		{
			TankData coatTank = tank;
			
			int type = 0;
			
			// A type of 0 is used unless the tank has a positive current coating, and that 0 is
			// what is looked up when no coating is set.
			if (coatTank != null && coatTank.type_curcoating > 0)
			{
				type = coatTank.type_curcoating;
			}
			
			item = TankItemCtr.TankItemByCoatType(type);
			
			if (item != null)
			{
				item.OnClick();
			}
		}
	}
	
	/// <summary>
	/// Clears the selection and mode, disables centering handling, scrolls the panel back to x 0
	/// and cancels any pending fill coroutine.
	/// </summary>
	public void ResetData()
	{
		mSelectTank = null;
		
		mIndexItem = -1;
		
		mCurrentType = PartType.None;
		
		bUpateData = false;
		
		// Resets both the panel's position and its clip offset, which together bring the list back
		// to its start.
		if (mTankPanel)
		{
			
			Vector3 pos = mTankPanel.cachedTransform.localPosition;
			
			pos.x = 0;
			
			mTankPanel.cachedTransform.localPosition = pos;
			
			mTankPanel.clipOffset = Vector2.zero;
		}

		StopAllCoroutines();
	}
}

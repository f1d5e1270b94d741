/*
 * Switches the tank screen between its sub-views and keeps the shown view, the guide steps and the
 * scene display in step. Callers pass in a selected object with Set. Set uses
 * ViewManager.ViewState to choose a blueprint view (unlock or make) or a garage view (lock or
 * garage). UpdateView hides the other views and shows the new one, fires guide steps and records
 * the view in mCurrentType and GarageConst.garageView. The coat view shares the garage sub-view.
 * The quick button and notice handlers move between views by calling Set and UpdateView again, or
 * by sending network messages.
 */
using UnityEngine;
using game_common.net_msg;

public class TankViewControl : BaseUIControl
{
	
	[SerializeField]
	private TankLockview mLockview = null ;
	
	[SerializeField]
	private TankUnLockview mUnlockview = null ;
	
	[SerializeField]
	private TankMakeview mMakeview = null ;
	
	[SerializeField]
	private TankGarageview mGarageview = null ;
	
	[SerializeField]
	private UISprite QuickIcon = null ;
	
	[SerializeField]
	private UILabel QuickLabel = null ;
	
	[SerializeField]
	private UIButton ButtonQuickBack = null ;
	
	[SerializeField]
	private GameObject TankGround = null ;
	
	[SerializeField]
	private GameObject BottomItem = null;
	
	private BaseUIControl mCurrentView = null;
	
	/// <summary>
	/// The view currently shown, and also the state OnRequestBackView and Set branch on.
	/// </summary>
	private GarageConst.ViewType mCurrentType = GarageConst.ViewType.NONE;
	
	/// <summary>
	/// Part opened in the make view. Set passes it again when the tank changes while that view is
	/// open.
	/// </summary>
	private TankPartType mCurrPartType = TankPartType.None ;
	
	/// <summary>
	/// Object last passed to Set. Coat selection and back navigation rely on it, so Set must run
	/// before them.
	/// </summary>
	private BaseObject mBaseObject = null;
	
	private Camera mMainCamera = null;
	
	private PartType mCurrType = PartType.None ;
    GameObject cacheGo;
    /// <summary>
    /// Looks up gameObject on first access and keeps the reference for later reads.
    /// </summary>
    public GameObject cacheGameObject
    {
        get
        {
            if (cacheGo == null)
            {
                cacheGo = gameObject;
            }
            return cacheGo;
        }
    }
	void Awake()
	{
		EventDelegate.Add(ButtonQuickBack.onClick , OnClickQuickAction);
		
		// Listeners added here are released in OnDestroy.
		Notice.OnTrigleTankSpin.Listen(OnBackFromMakeAction);
		
		Notice.OnSelectSpecialPart.Listen(OnSpecialPart); 	
		
		mMainCamera = Camera.main;
	}
	
	void OnDestroy()
	{
		Notice.OnTrigleTankSpin.Release(OnBackFromMakeAction);
		
		Notice.OnSelectSpecialPart.Release(OnSpecialPart);
	}
	
	/// <summary>
	/// Acts only when ViewManager.ViewState is 5, 2 or 3. From the make view it returns to the
	/// unlock view and rebuilds it. From the coat view it requests coat data again.
	/// </summary>
	void OnBackFromMakeAction()
	{
		ViewManager ctrl = ViewManager.instance;
		
		if (ctrl.ViewState != 5 && ctrl.ViewState != 2 &&
		    ctrl.ViewState != 3	)
			return;
		
		if (mCurrentType == GarageConst.ViewType.MAKEVIEW)
		{
			UpdateView(GarageConst.ViewType.UNLOCKVIEW);
			
			mCurrPartType = TankPartType.None ;
			
			// Set reads ViewState. In state 5 with the unlock view current, it rebuilds the unlock
			// panel for the same tank.
			Set(mBaseObject as Tank , mCurrType);
		}
		else if (mCurrentType == GarageConst.ViewType.COATVIEW)
		{
			
			TankData mtank = mBaseObject.GetNetObject() as TankData;
			Notice.OnRequestCoatData.Fire(mtank,false);
		}
	}

	/// <summary>
	/// Handler for the notice TankUnLockview fires. It opens the make view for the chosen part on
	/// the stored tank.
	/// </summary>
	void OnSpecialPart(TankPartType type)
	{
		UpdateView(GarageConst.ViewType.MAKEVIEW);
		
		mCurrPartType = type;
		
		mMakeview.Set(mBaseObject as Tank,type);
	}
	
	private void OnClickQuickAction()
	{
		ViewManager ctrl = ViewManager.instance;
		// The quick button toggles between ViewState 2 and 5 by sending requests and setting
		// ViewNextState. It does nothing in any other state.
		if (ctrl.ViewState == 2)
		{
			// Resets the views above before the request for state 5 is sent.
			SendMessageUpwards("ResetAll");
			Dialog.ShowWaiting(string.Empty , 10f);

			MsgUpdateBlueprintInfo msg = new MsgUpdateBlueprintInfo();
			msg.type = -1;
			
			OzNet.Client.OzTcpClient.instance.SendMsg(msg);
			
			ViewManager.instance.ViewNextState = 5;
		}
		else if (ctrl.ViewState == 5)
		{
			Dialog.ShowWaiting(string.Empty , 10f);
			MsgBlueprintProgress msg1 = new MsgBlueprintProgress();
			OzNet.Client.OzTcpClient.instance.SendMsg(msg1);

			MsgUpdateTankInfo msg = new MsgUpdateTankInfo();
			msg.type = -1;
			OzNet.Client.OzTcpClient.instance.SendMsg(msg);

			// Returning to state 2 also fires OnCancelSpecialPart, ending any part selection.
			ViewManager.instance.ViewNextState = 2;
            AudioManager.instance.Play("Hub_Click");

            Notice.OnCancelSpecialPart.Fire();
		}
	}
	
	/// <summary>
	/// Returns false when the back press was handled inside this control and true once the view is
	/// cleared to NONE. Example: from the make view in state 5, Set finds mCurrentType is LOCKVIEW
	/// and so moves on to the unlock view.
	/// </summary>
	public bool OnRequestBackView()
	{
		if (mCurrentType == GarageConst.ViewType.MAKEVIEW )
		{
			UpdateView(GarageConst.ViewType.LOCKVIEW);
			
			Set(mBaseObject as Tank , mCurrType);
			
			return false;
		}
		else if (mCurrentType == GarageConst.ViewType.COATVIEW)
		{
			TankData mtank = mBaseObject.GetNetObject() as TankData;
			Notice.OnRequestCoatData.Fire(mtank,false);
			return false;
		}
		else
		{
			UpdateView(GarageConst.ViewType.NONE);
			return true;
		}
		
	}
	
	public void Set(BaseObject obj , PartType type)
	{
		mBaseObject = obj;
		
		mCurrType = type;
		
		ViewManager ctrl  = ViewManager.instance;
		
		// In ViewState 5 the object must be a Tank. An open make view is refreshed in place;
		// otherwise the unlock view is shown and rebuilt.
		if (ctrl.ViewState == 5 )
		{
			
			var tank = obj as Tank;
			
			// Remembers the selection globally. TankUpdateControl reads this as the first fallback
			// when it auto-selects.
			GarageConst.CurrentTank = tank.Type;
			
			if (mCurrentType == GarageConst.ViewType.MAKEVIEW)
			{
				mMakeview.Set(tank , mCurrPartType);
			}
			else
			{
				UpdateView(GarageConst.ViewType.UNLOCKVIEW);
				mUnlockview.Set(tank);
			}
			
			NGUITools.SetActive(ButtonQuickBack.gameObject ,true);
			
			QuickIcon.spriteName = "Tank/TankKu";
			QuickIcon.MakePixelPerfect();
			
			QuickLabel.text = StringUtil.GARAGE_TANKKU;
			
			NGUITools.SetActive(TankGround ,true);
			
			// The blueprint views show the tank ground and clear only depth. Other states hide the
			// ground and use the skybox.
			mMainCamera.clearFlags = CameraClearFlags.Depth;
		}
		else
		{
			// Outside state 5, only PartType.Tank changes the view. A garage without a tank gets
			// the lock view, and one with a tank gets the garage view.
			if (mCurrType == PartType.Tank)
			{
				var garage = obj as Garage;
				
				GarageConst.CurrentTank = garage.Type;
				
				if ( !garage.IsHadTank() )
				{
					UpdateView(GarageConst.ViewType.LOCKVIEW);
					
					mLockview.Set(garage);
				}
				else
				{
					UpdateView(GarageConst.ViewType.GARAGEVIEW);
					mGarageview.Set(garage);
				}
			}
			NGUITools.SetActive(ButtonQuickBack.gameObject ,false);
			
			NGUITools.SetActive(TankGround ,false);
			
			mMainCamera.clearFlags = CameraClearFlags.Skybox ;
		}
	}
	
	/// <summary>
	/// Overload used for list selections. Tank selections go to Set. Coat selections need
	/// mBaseObject to already hold a Garage from an earlier tank selection.
	/// </summary>
	public void Set(BaseObject obj , PartType type ,TankData tank)
	{
		if (type == PartType.Tank)
		{
			Set(obj , PartType.Tank);
		}
		else if (type == PartType.Coat )
		{
			var coat = obj as Coat;
			
			var garage  = mBaseObject as Garage;
			
			GarageConst.CurrentTank  = garage.Type;
			UpdateView(GarageConst.ViewType.COATVIEW);
			
			mGarageview.Set(garage , coat);
		}
	}
	
	public void UpdateBlueprintInfo(TankBlueprintData data)
	{
		if (mCurrentType == GarageConst.ViewType.MAKEVIEW)
		{
			mMakeview.UpdateBlueprintInfo(data);
		}
	}
	
	/// <summary>
	/// Clears the stored selection and view state, shows BottomItem and restores the skybox. It
	/// does not hide the sub-views.
	/// </summary>
	public void ResetData()
	{
        NGUITools.SetActive(BottomItem, true);
		mBaseObject = null;
		
		mCurrentView = null;

		mCurrentType = GarageConst.ViewType.NONE;

		GarageConst.garageView = GarageConst.ViewType.NONE;

		mCurrPartType = TankPartType.None;
		
		mMainCamera.clearFlags = CameraClearFlags.Skybox ;
	}
	
	public void Visiable()
	{
		base.Visiable();
	}
	
	public void UnVisiable()
	{
		base.UnVisiable();
	}
	
	/// <summary>
	/// Hides the other sub-views, shows the new one, triggers guide steps for it and records it.
	/// </summary>
	public void UpdateView(GarageConst.ViewType type)
	{
		
		for (int i = 1; i <= 4; i++)
		{
			
			// When the requested view is already current, every iteration skips, so nothing is
			// hidden.
			if (type == (GarageConst.ViewType)i || mCurrentType == type )
				continue;
			
			UnUisiableView((GarageConst.ViewType)i);
		}
		
		// Hiding comes before VisiableView. That way a sub-view shared by two types, garage and
		// coat, ends up shown.
		if (mCurrentType != GarageConst.ViewType.NONE)
		{
			if (type != mCurrentType)
			{
				UnUisiableView(mCurrentType);
			}
		}
		
		if (type != GarageConst.ViewType.NONE)
			VisiableView(type);
		
		if(type == GarageConst.ViewType.UNLOCKVIEW)
		{
            // These guide checks use range comparisons, so they rely on the numeric order of the
            // GuideCommon step constants.
            if (GuideCommon.iCurrentStep >= GuideCommon.STRENGTH_FIRST_MSG && GuideCommon.iCurrentStep <= GuideCommon.STRENGTH_SECOND_MSG)
            {
                GuideCommon.iTempStep = GuideCommon.SELECT_ONE_PART_MSG;
                Notice.OnRequestSpecialStep.Fire(GuideCommon.SELECT_ONE_PART_MSG);
            }
            if (GuideCommon.iCurrentStep >= GuideCommon.STRENGTH_PART_MSG && GuideCommon.iCurrentStep <= GuideCommon.SELECT_ONE_PART_MSG)
            {
                Notice.OnRequestSpecialStep.Fire(GuideCommon.iCurrentStep);
            }
            if (GuideCommon.iCurrentStep == GuideCommon.CONTINUE_SET_PART)
            {
                Notice.OnRequestSpecialStep.Fire(GuideCommon.iCurrentStep);
            }
            // For this step, iTempStep is set before the step request is fired, as in the first
            // range check.
            if(GuideCommon.iCurrentStep==GuideCommon.STRENGTH_THREE_MSG){
                GuideCommon.iTempStep = GuideCommon.CONTINUE_SET_PART;
                Notice.OnRequestSpecialStep.Fire(GuideCommon.CONTINUE_SET_PART);
            }
		}
		
		if (type == GarageConst.ViewType.MAKEVIEW)
		{
            if (GuideCommon.iCurrentStep >= GuideCommon.STRENGTH_FIRST_MSG && GuideCommon.iCurrentStep <= GuideCommon.STRENGTH_SECOND_MSG)
            {
                Notice.OnRequestSpecialStep.Fire(GuideCommon.iCurrentStep);
            }
            if (GuideCommon.iCurrentStep == GuideCommon.STRENGTH_THREE_MSG)
            {
                Notice.OnRequestSpecialStep.Fire(GuideCommon.iCurrentStep);
            }
			
		}
		
		if (type == GarageConst.ViewType.LOCKVIEW)
		{
            if (GuideCommon.iCurrentStep == GuideCommon.TANK_LOCKBREAK_MSG || GuideCommon.iCurrentStep == GuideCommon.TANK_BUY_MSG)
            {
                Notice.OnRequestSpecialStep.Fire(GuideCommon.iCurrentStep);
            }
		}

        // BottomItem is hidden only while the make view is shown.
        if (type == GarageConst.ViewType.MAKEVIEW)
        {
            NGUITools.SetActive(BottomItem, false);
        }
        else
        {
            NGUITools.SetActive(BottomItem, true);
        }

		// Recorded last, so the checks above still see the previous view in mCurrentType.
		mCurrentType = type;

		GarageConst.garageView = type;
	}
	
	/// <summary>
	/// The cast checks work out which sub-view type was returned and call its own UnVisiable. A
	/// null result calls nothing.
	/// </summary>
	private void UnUisiableView(GarageConst.ViewType type)
	{
		var ctrl =  GetViewByType(type);
		
		TankLockview ctrl1 = ctrl as TankLockview;
		
		if (ctrl1 != null)
		{
			ctrl1.UnVisiable();
		}
		
		TankUnLockview ctrl2 = ctrl as TankUnLockview;
		
		if (ctrl2 != null)
		{
			ctrl2.UnVisiable();
		}
		
		TankMakeview ctrl3 = ctrl as TankMakeview;
		
		if (ctrl3 != null)
		{
			ctrl3.UnVisiable();
		}
		
		TankGarageview ctrl4 = ctrl as TankGarageview;
		
		if (ctrl4 != null)
		{
			ctrl4.UnVisiable();
		}
	}
	
	private void VisiableView(GarageConst.ViewType type)
	{
		var ctrl =  GetViewByType(type);
		
		TankLockview ctrl1 = ctrl as TankLockview;
		
		if (ctrl1 != null)
		{
			ctrl1.Visiable();
		}
		
		TankUnLockview ctrl2 = ctrl as TankUnLockview;
		
		if (ctrl2 != null)
		{
			ctrl2.Visiable();
		}
		
		TankMakeview ctrl3 = ctrl as TankMakeview;
		
		if (ctrl3 != null)
		{
			ctrl3.Visiable();
		}
		
		TankGarageview ctrl4 = ctrl as TankGarageview;
		
		if (ctrl4 != null)
		{
			ctrl4.Visiable();
		}
	}
	
	/// <summary>
	/// Maps a view type to its sub-view. GARAGEVIEW and COATVIEW share mGarageview, and NONE or any
	/// unlisted type returns null.
	/// </summary>
	private BaseUIControl GetViewByType(GarageConst.ViewType type)
	{
		BaseUIControl ctrl = null;
		switch (type)
		{
		case GarageConst.ViewType.LOCKVIEW:
			{
				ctrl = mLockview;
			}
			break;
		case GarageConst.ViewType.UNLOCKVIEW:
			{
				ctrl = mUnlockview;
			}
			break;
		case GarageConst.ViewType.MAKEVIEW:
			{
				ctrl = mMakeview;
			}
			break;
		case GarageConst.ViewType.GARAGEVIEW:
		case GarageConst.ViewType.COATVIEW:
			{
				ctrl = mGarageview;
			}
			break;
		}
		return ctrl;
	}
}

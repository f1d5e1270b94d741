/*
 * Works out which tank part the player can upgrade next and drives the screen that offers that
 * upgrade. Set fills one PartItems entry per part type and shows the tank's stats. It then calls
 * CheckStrenghtPart, which stores the first upgradable, affordable part in mType and counts maxed
 * parts in iMaxNum. Those two fields pick the status text in Set. They also decide what the button
 * does: with a part chosen it fires the notices that open the upgrade for that part, and otherwise
 * it offers to switch views.
 */
using System;
using UnityEngine;
using game_common.net_msg;
public class TankUnLockview : BaseUIControl
{
    [SerializeField]
    TankPartItme[] PartItems = null;
    [SerializeField]
    TankBaseProperty TankProperty = null;
    [SerializeField]
    UIButton ButtonStrenght = null;
    [SerializeField]
    UILabel StrenghtState = null;
    Tank mTank = null;
    /// <summary>
    /// Part chosen by the last CheckStrenghtPart pass. It stays None when no part is both below
    /// level 8 and affordable.
    /// </summary>
    TankPartType mType = TankPartType.None;
    /// <summary>
    /// Number of parts found at level 8 or higher before CheckStrenghtPart stopped scanning. Set
    /// resets it to 0 before each pass.
    /// </summary>
    int iMaxNum = 0;



    void Awake()
    {
        base.Awake();
        EventDelegate.Add(ButtonStrenght.onClick, OnClickStrenghtAction);
    }

    /// <summary>
    /// Button handler. It only works correctly after Set, because it reads the mType that Set
    /// computed.
    /// </summary>
    void OnClickStrenghtAction()
    {
        if (mType != TankPartType.None)
        {
            // During these two guide steps, a press only completes the guide step. It returns
            // before any upgrade notice is fired.
            if (GuideCommon.iCurrentStep == GuideCommon.SELECT_PART_MSG || GuideCommon.iCurrentStep == GuideCommon.STRENGTH_INFO_MSG)
            {
                Notice.OnResponseGuildStepComplete.Fire(GuideCommon.iCurrentStep);//提升界面的引导。
                return;
            }
            // These guide steps are completed and then fall through, so the press still opens the
            // part below.
            if(GuideCommon.iCurrentStep == GuideCommon.SELECT_ONE_PART_MSG)
            {
                Notice.OnResponseGuildStepComplete.Fire(GuideCommon.SELECT_ONE_PART_MSG);
            }

            if (GuideCommon.iCurrentStep == GuideCommon.CONTINUE_SET_PART)
            {
                Notice.OnResponseGuildStepComplete.Fire(GuideCommon.CONTINUE_SET_PART);
            }
            Notice.OnSelectTank.Fire((int)mType, PartType.Part);
            // TankViewControl.OnSpecialPart listens for this notice and switches to the make view
            // for mType.
            Notice.OnSelectSpecialPart.Fire(mType);

        }
        else 
        {
            // No affordable part: shows a confirm dialog, and only the OK answer switches the view
            // and plays the click sound.
            Dialog.ShowMessage(string.Format(StringUtil.TANK_STRE_MAT, String.Empty), StringUtil.TITLE, delegate(DialogState state)
            {
                if (state == DialogState.Ok)
                {
                   Notice.OnSwitchToView.Fire(9);
                   AudioManager.instance.Play("Hub_Click");
                } 
            }, StringUtil.OK, StringUtil.CANCEL);
        }
    }

    /// <summary>
    /// Rebuilds the whole panel for one tank. mTank is stored before the null check, so a null tank
    /// clears it and leaves the widgets showing their previous content.
    /// </summary>
    public void Set(Tank tank)
    {
        mTank = tank;
        if (tank == null) return;

        BlueprintTankBaseInfo config = tank.GetConfig() as BlueprintTankBaseInfo;
        TankBlueprintData bluedata = tank.GetNetObject() as TankBlueprintData;

        iMaxNum = 0;
        if (bluedata != null)
        {
            int type = 0;
            // Slot i shows part type i + 1, so slot 0 holds type 1, slot 1 holds type 2, and so
            // on.
            for (int i = 0; i < PartItems.Length; i++)
            {
                type = i + 1;
                PartItems[i].Set(bluedata, (TankPartType)type);
            }
        }

        Notice.OnSelectTank.Fire((int)TankPartType.All, PartType.Part);
        game_common.net_msg.TankData tankdata = TankManager.instance.GetTankByType(tank.Type);
        if (tankdata != null)
        {
            TankProperty.Set(tankdata);
        }
        // Must run before the label logic below, since that logic reads mType and iMaxNum from
        // this pass.
        CheckStrenghtPart(tank);
        int index = (int)mType;
        // Four or more maxed parts takes priority over any chosen part. If mType's integer value
        // is 0, the text says nothing can be upgraded; otherwise it names the part through
        // Part.PART_NAME.
        if (iMaxNum >= 4)
        {
            StrenghtState.text = StringUtil.TANK_STRE_MAX;
        }
        else if (index == 0)
        {
            StrenghtState.text = StringUtil.TANK_STRE_NOT;
        }
        else
        {
            StrenghtState.text = string.Format(StringUtil.TANK_STRE_PART, Part.PART_NAME[index]);
        }
    }

    /// <summary>
    /// Scans parts in slot order and stops at the first one whose next level's item cost is covered
    /// by the bag. Maxed parts met earlier add to iMaxNum. Example: part 1 at level 8 and part 2 at
    /// level 3 with enough items gives iMaxNum 1 and mType for part 2, and parts 3 and 4 are never
    /// checked.
    /// </summary>
    public void CheckStrenghtPart(Tank tank)
    {
        mType = TankPartType.None;
        TankBlueprintData bluedata = tank.GetNetObject() as TankBlueprintData;
        if (bluedata == null) return;
        ConsumeItemConfig conConfig = null;
        int number = 0;
        int total = 0;
        for (int i = 0; i < PartItems.Length; i++)
        {
            TankPartType mtype = (TankPartType)(i + 1);
            switch (mtype)
            {
                case TankPartType.PaoGuan:
                    if (bluedata.level_damage < 8)
                    {
                        // Config key is tank type times 100 plus the current level, so type 3 at
                        // level 5 reads entry 305.
                        UpDamageConfig con = UpDamageConfig.ReadConfigItem(tank.Type * 100 + bluedata.level_damage);
                        conConfig = ConsumeItemConfig.ReadConfigItem(con.RequireItem);
                        number = con.ItemNum;
                        total = PlayerData.instance.HasBagItemNum(con.RequireItem);
                        // The part qualifies when the owned count is at least the required count.
                        // A tie also counts as affordable.
                        if (number <= total) mType = TankPartType.PaoGuan;
                    }
                    else {
                        iMaxNum++;
                    }
                    break;
                case TankPartType.PaoTa:
                    if (bluedata.level_reload_cd < 8)
                    {
                        UpReloadConfig con = UpReloadConfig.ReadConfigItem(tank.Type * 100 + bluedata.level_reload_cd);
                        conConfig = ConsumeItemConfig.ReadConfigItem(con.RequireItem);
                        number = con.ItemNum;
                        total = PlayerData.instance.HasBagItemNum(con.RequireItem);
                        if (number <= total) mType = TankPartType.PaoTa;
                    }
                    else
                    {
                        iMaxNum++;
                    }
                    break;
                case TankPartType.ZhuangJia:
                    if (bluedata.level_maxhp < 8)
                    {
                        UpMaxhpConfig con = UpMaxhpConfig.ReadConfigItem(tank.Type * 100 + bluedata.level_maxhp);
                        conConfig = ConsumeItemConfig.ReadConfigItem(con.RequireItem);
                        number = con.ItemNum;
                        total = PlayerData.instance.HasBagItemNum(con.RequireItem);
                        if (number <= total) mType = TankPartType.ZhuangJia;
                    }
                    else
                    {
                        iMaxNum++;
                    }
                    break;
                case TankPartType.YingQin:
                    if (bluedata.level_speed_move < 8)
                    {
                        UpSpeedMoveConfig con = UpSpeedMoveConfig.ReadConfigItem(tank.Type * 100 + bluedata.level_speed_move);
                        conConfig = ConsumeItemConfig.ReadConfigItem(con.RequireItem);
                        number = con.ItemNum;
                        total = PlayerData.instance.HasBagItemNum(con.RequireItem);
                        if (number <= total) mType = TankPartType.YingQin;
                    }
                    else
                    {
                        iMaxNum++;
                    }
                    break;
            }
            // Stops the scan at the first qualifying part, so later parts are neither chosen nor
            // counted toward iMaxNum.
            if (mType != TankPartType.None) break;
        }
    }
}

/*
 * Handles the hub's main buttons. Most handlers show a waiting dialog, send one or two server
 * requests, and only record ViewNextState. The guild button with no guild or application, and the
 * battle button, switch views at once through OnSwitchToView instead. Guide checks compare both
 * iCurrentStep and iTempStep against the button's step.
 */
using System;

using UnityEngine;

using OzNet.Client;
using game_common.net_msg;

public class MainBorderEventControl : MonoBehaviour 
{
    MainBorderLogicControl mBorderLogic;

    void Awake()
    {
        mBorderLogic = GetComponent<MainBorderLogicControl>();
    }

    public void OnCkickButtonTanKeKuAction()
    {
        Dialog.ShowWaiting(string.Empty, 10f);
        // 发送进度请求信息
        MsgBlueprintProgress bluePrintMsg = new MsgBlueprintProgress();
        OzTcpClient.instance.SendMsg(bluePrintMsg);

        // 发送坦克界面请求信息
        MsgUpdateTankInfo msg = new MsgUpdateTankInfo();
        msg.type = -1;
        OzTcpClient.instance.SendMsg(msg);

        ViewManager.instance.ViewNextState = ViewType.GARAGE;

        AudioManager.instance.Play("Hub_Click", false);

        // Completes the garage guide step if either the current or the temporary step is on it,
        // and clears the temporary step in both cases.
        if (GuideCommon.iCurrentStep == GuideCommon.TANK_GARAGE_MSG || GuideCommon.iTempStep == GuideCommon.TANK_GARAGE_MSG)
        {
            Notice.OnResponseGuildStepComplete.Fire(GuideCommon.TANK_GARAGE_MSG);
            GuideCommon.iTempStep = 0;
        }

    }
    //涂装
    public void OnCkickButtonTuZhaungAction()
    {
        Dialog.Alert(StringUtil.NO_FUNCTION_TIP);
    }

    public void OnCkickButtonTieHuaAction()
    {
        string guild_name = PlayerData.instance.playerInfo.guild_name;
        string apply_guild = PlayerData.instance.playerInfo.apply_guild;

        // There are three cases. With no guild but a pending application, it sends
        // MsgRequestGuildApplication and returns before the click sound. With no guild and no
        // application, it switches straight to GUILD_MAIN. For a guild member, it requests that
        // guild's data by name.
        if (String.IsNullOrEmpty(guild_name))
        {
            if (!String.IsNullOrEmpty(apply_guild))
            {
                OzTcpClient.instance.SendMsg(new MsgRequestGuildApplication());

                Dialog.ShowWaiting(string.Empty, 10f);

                ViewManager.instance.ViewNextState = ViewType.GUILD_MAIN;
                return;
            }
            else
            {
                Notice.OnSwitchToView.Fire(ViewType.GUILD_MAIN);
            }
        }
        else
        {

            ViewManager.instance.ViewNextState = ViewType.GUILD_MAIN;

            Dialog.ShowWaiting(string.Empty, 10f);

            OzTcpClient.instance.SendMsg(new MsgRequestGuildData()
            {
                name = guild_name
            });
        }

        AudioManager.instance.Play("Hub_Click", false);
    }

    //兵工厂
    public void OnCkickButtonBingGongChangAction()
    {
        Dialog.ShowWaiting(string.Empty, 10f);

        MsgUpdateBlueprintInfo msg = new MsgUpdateBlueprintInfo();
        msg.type = -1;
        OzTcpClient.instance.SendMsg(msg);

        ViewManager.instance.ViewNextState = ViewType.ARMORY;

        AudioManager.instance.Play("Hub_Click", false);

        // The battle-account check is nested, so it is evaluated only when the strength-tip step
        // matched.
        if (GuideCommon.iCurrentStep == GuideCommon.STRENGTH_TIP || GuideCommon.iTempStep == GuideCommon.STRENGTH_TIP)
        {
            Notice.OnResponseGuildStepComplete.Fire(GuideCommon.STRENGTH_TIP);
            GuideCommon.iTempStep = 0;

          if(GuideCommon.iCurrentStep == GuideCommon.BATLE_ACCOUNT_MSG)
          {
           Notice.OnResponseGuildStepComplete.Fire(GuideCommon.BATLE_ACCOUNT_MSG); 
          }
        }
    }
    //开战
    public void OnCkickButtonKaiZhanAction()
    {
        // The current-step and temporary-step checks are independent, and only the second clears
        // iTempStep.
        if (GuideCommon.iCurrentStep == GuideCommon.SELECT_FIGHT_TIP)
         {
             Notice.OnResponseGuildStepComplete.Fire(GuideCommon.SELECT_FIGHT_TIP);
         }
        if (GuideCommon.iTempStep == GuideCommon.SELECT_FIGHT_TIP)
         {
             Notice.OnResponseGuildStepComplete.Fire(GuideCommon.SELECT_FIGHT_TIP);
             GuideCommon.iTempStep = 0;
         }

        // Unlike the other buttons, this switches to DUNGEON immediately without a server request.
        Notice.OnSwitchToView.Fire(ViewType.DUNGEON);
        AudioManager.instance.Play("Hub_Click", false);
    }
}

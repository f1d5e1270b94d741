/*
 * Hosts the battle selection panel and routes team-battle invitations and server replies to it.
 * Visiable builds the BattleSelectorControl prefab under mOffset once and resets it to the normal
 * phase on each opening, and UnVisiable leaves any current team before hiding. Incoming
 * invitations are either answered at once from a stored "BattleNotice" flag or shown as message
 * boxes keyed by host id, at most three at a time. The three response methods pass team replies on
 * only while this control is visible and the selector exists, so replies arriving while hidden are
 * dropped.
 */
using System.Collections.Generic;
using UnityEngine;

using game_common.net_msg;

public class BattleBorderLogicControl : BaseUIControl
{
    /// <summary>
    /// 战略界面
    /// </summary>
    private BattleSelectorControl mBattleSelector; 

    [SerializeField]
    OffsetFadeWindow mFadeWindow;

    /// <summary>
    /// Open invitation boxes keyed by inviting host id. An entry lives from box creation until its
    /// callback runs, which keeps one box per host.
    /// </summary>
    private Dictionary<uint, MessageBox> InviteBoxList;

    private BattleNoticeControl mBattleNotice;

    private void Awake()
    {
        base.Awake();
        // Calls the base method, so this class's team-quit logic in UnVisiable does not run during
        // setup.
        base.UnVisiable();

        InviteBoxList = new Dictionary<uint, MessageBox>();
    }

    public void Visiable()
    {
        base.Visiable();

        if (mBattleSelector == null)
        {
            GameObject battlePrefab = PrefabPool.instance.GetPrefabByKeyName("CommonUI/BattleSelector");
            GameObject BattleSelector = Instantiate(battlePrefab) as GameObject;
            Transform t = BattleSelector.transform;
            t.parent = mOffset.transform;
            t.localPosition = Vector3.zero;
            t.localRotation = Quaternion.identity;
            t.localScale = Vector3.one;

            mBattleSelector = BattleSelector.GetComponent<BattleSelectorControl>();
        }
        
        // Reset sets the selector's phase to None, so the UpdateView(Normal) below always counts
        // as a phase change and re-applies the normal layout, guide tips and invite button state
        // on every opening.
        mBattleSelector.Reset();
        mBattleSelector.SetButtonEnable(true);

        mBattleSelector.UpdateView(BattleSelectorControl.ViewPhase.Normal);
    }
    
    public void UnVisiable()
    {
        if (IsVisiable)
        {
            // A non-empty inviter list means the player is still in a team, so closing sends a
            // quit request and clears the local team data before hiding.
            if (LocalGuildInfo.instance.BatterInviterList != null
            && LocalGuildInfo.instance.BatterInviterList.size > 0)
            {
                OzNet.Client.OzTcpClient.instance.SendMsg(new MsgRequestQuitTeam() { });
                LocalGuildInfo.instance.ClearBattleTeamInfo();
            }
        }

        base.UnVisiable();
    }
    /// <summary>
    /// 通知加入战斗协议
    /// </summary>
    /// <param name="response"></param>
    public void OnNotifyInviteTeamMember(MsgNotifyInviteTeamMember response)
    {
        // When the stored flag is set, every invitation gets answer 2 at once and no box is shown.
        bool cacheBool = LocalData.instance.GetBoolValue("BattleNotice");
        if (cacheBool)
        {
            OzNet.Client.OzTcpClient.instance.SendMsg(new MsgRequestAnswerInviteTeamMember() { host_id = response.host_id, answer = 2 });
        }
        else
        {
            // While matching with the battle view active, the invitation is dropped without an
            // answer.
            if (EnrollCommon.mAction == EnrollState.InMatching)
            {
                if (ViewManager.instance.ViewState == UIViewState.Battle)
                {
                    return;
                } 
            }

            //3个页面,弹到第一个关闭后面的
            if (InviteBoxList == null)
            {
                InviteBoxList = new Dictionary<uint, MessageBox>();
            }

            if (InviteBoxList.ContainsKey(response.host_id))
            {
                return;
            }
            if (InviteBoxList.Count < 3)
            { 
                GameObject InviteBox = PrefabPool.instance.GetPrefabByKeyName("CommonUI/MessageBox");
                GameObject temp = Instantiate(InviteBox) as GameObject;
                MessageBox box = null;

                if (temp != null)
                {
                    box = temp.GetComponent<MessageBox>();
                    InviteBoxList.Add(response.host_id, box);

                    Dialog.ShowMessageBox(box.cacheGameObject,
                        state =>
                        {
                            // The callback ignores the box result. Without 3 energy it only frees
                            // the host's slot and sends nothing.
                            if (!PlayerData.instance.IsEnoughEnergy(3))
                            {
                                InviteBoxList.Remove(response.host_id);
                                return;
                            }

                            // The notice window is built only while mBattleNotice is null. An Ok
                            // result stores its checkbox as the "BattleNotice" flag and sends
                            // answer 1, and any other result sends answer 2.
                            if (mBattleNotice == null)
                            {
                                GameObject battleNotice = PrefabPool.instance.GetPrefabByKeyName("CommonUI/BattleInviteNotice");
                                GameObject BattleSelector = Instantiate(battleNotice) as GameObject;
                                mBattleNotice = BattleSelector.GetComponent<BattleNoticeControl>();
                                mBattleNotice.Set(string.Empty);

                                Dialog.ShowWindow(BattleSelector, true, true, DialogFadeType.FromCenter,
                                state2 =>
                                {
                                    if (state2 == DialogState.Ok)
                                    {
                                        LocalData.instance.SetBoolValue("BattleNotice", mBattleNotice.IsCheckNotice);

                                        OzNet.Client.OzTcpClient.instance.SendMsg(new MsgRequestAnswerInviteTeamMember() { host_id = response.host_id, answer = 1 });
                                    }
                                    else
                                    {
                                        OzNet.Client.OzTcpClient.instance.SendMsg(new MsgRequestAnswerInviteTeamMember() { host_id = response.host_id, answer = 2 });
                                    }
                                });
                            }
                            // Frees the host's slot so a later invitation from the same host can
                            // open a new box.
                            InviteBoxList.Remove(response.host_id);
                        }, true);
                }
            }
        }
    }

    /// <summary>
    /// 更新军团活动信息
    /// </summary>
    public void OnResponseInviteTeam()
    {
        if (mBattleSelector != null
            && IsVisiable
            )
        {
            mBattleSelector.OnResponseInviteTeam();
        }
    }

    /// <summary>
    /// header defaults to 0, which the selector treats as no change of team leader.
    /// </summary>
    public void OnResonseAnswerInviteTeamMember(uint header = 0)
    {
        if (mBattleSelector != null 
            && IsVisiable
            )
        {
            mBattleSelector.OnResonseAnswerInviteTeamMember(header);
        }
    }

    public void OnResponseResponseQuitTeam()
    {
        if (mBattleSelector != null
            && IsVisiable
            )
        {
            mBattleSelector.OnResponseResponseQuitTeam();
        }
    } 

} 

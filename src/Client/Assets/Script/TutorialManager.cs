/*
 * Drives the tutorial's dialogs and progress state as a singleton obtained from OzSingleton. Each
 * Show method instantiates a prefab held by TutorialFactory and opens it through Dialog, passing a
 * callback so the scene controller can start its next step when the dialog closes. Some of them
 * also move the tutorial state and raise OnTutorialStateChange. The server sets the start state
 * through InitTutorial and is told of skipping, finishing or exiting by MsgNewbieGuild messages.
 * After that the same local flag is saved and TutorialToBattle sends the player into a dungeon.
 */
using UnityEngine;
using OzNet.Client;
using game_common.net_msg;
using Valnolin.Plugins;

/// <summary>
/// 新手引导
/// </summary>

public class TutorialManager : MonoBehaviour
{
    #region define
    /// <summary>
    /// Only Finish and SkipTutorial count as outside the tutorial in IsTutorial; every other value
    /// counts as in progress.
    /// </summary>
    public enum TutorialState
    {
        /// <summary>
        /// 未点“开始”
        /// </summary>
        Begin = 0,
        /// <summary>
        /// 移动
        /// </summary>
        Move = 1,
        /// <summary>
        /// 开枪
        /// </summary>
        Fire = 2,
        /// <summary>
        /// 拾取
        /// </summary>
        DropItem = 3,
        /// <summary>
        /// 点“退出”
        /// </summary>
        SkipTutorial = 999,
        /// <summary>
        /// 结束
        /// </summary>
        Finish = 10000
    }
    #endregion

    #region event
    public delegate void TutorialStateChange(TutorialState state);
    /// <summary>
    /// Static, so subscribers must remove themselves. SetTutorialState raises it only when the
    /// state actually changes, and InitTutorial does not raise it.
    /// </summary>
    public static event TutorialStateChange OnTutorialStateChange;
    #endregion

    #region field
    private TutorialFactory _mFactory;

    /// <summary>
    /// Readonly and true, so IsPlayTutorial always equals IsTutorial.
    /// </summary>
    private readonly bool mPlayTutorial = true;
    #endregion

    #region Instance
    /// <summary>
    /// 获取实例
    /// </summary>
    public static TutorialManager Instance
    {
        get
        {
            return OzSingleton.GetSingleTon<TutorialManager>();
        }
    }
    #endregion

    #region property
    /// <summary>
    /// 动画工厂
    /// </summary>
    private TutorialFactory mFactory
    {
        // Looks up the factory object at the scene root by name, or else loads the prefab from
        // Resources and instantiates it. Renaming the copy is what lets later Find calls locate it
        // instead of creating another. If the object lacks a TutorialFactory component, the cached
        // factory is null.
        get
        {
            if (_mFactory == null)
            {
                GameObject _mFactoryGameObj = GameObject.Find("/--TutorialFactory");
                if (_mFactoryGameObj == null)
                {
                    Object _mFactoryPfb = Resources.Load("Prefabs/TutorialFactory");
                    _mFactoryGameObj = Instantiate(_mFactoryPfb) as GameObject;
                    _mFactoryGameObj.name = "--TutorialFactory";//去掉(Crone)字符
                }
                _mFactory = _mFactoryGameObj.GetComponent<TutorialFactory>();
            }
            return _mFactory;
        }
    }


    /// <summary>
    /// Starts as Finish, so IsPlayTutorial is false until InitTutorial receives action 1.
    /// </summary>
    private TutorialState mTutorialState = TutorialState.Finish;
    public TutorialState tutorialState
    {
        get
        {
            return mTutorialState;
        }
    }
    private void SetTutorialState(TutorialState state)
    {
        // Setting the current state again is ignored and raises nothing.
        if (mTutorialState != state)
        {
            mTutorialState = state;
            if (OnTutorialStateChange != null)
                OnTutorialStateChange(mTutorialState);
        }
    }

    /// <summary>
    /// 是否能播放新手
    /// </summary>
    public bool IsPlayTutorial
    {
        get
        {
            return mPlayTutorial && IsTutorial;
        }
    }

    /// <summary>
    /// 是否是在新手阶段
    /// </summary>
    private bool IsTutorial
    {
        get
        {
            return mTutorialState != TutorialState.Finish && mTutorialState != TutorialState.SkipTutorial;
        }
    }
    #endregion

    #region method
    /// <summary>
    /// 获取服务器扩速消息 初始化新手引导阶段
    /// </summary>
    /// <param name="tutorialInfo"></param>
    public void InitTutorial(MsgNewbieGuild tutorialInfo)
    {
        // Action 1 selects Begin and any other value means Finish. The field is written directly,
        // so no state change event is raised.
        int action = tutorialInfo.action;
        if (action == 1)//新手引导要求客户端播放
        {
            mTutorialState = TutorialState.Begin;
        }
        else
        {
            mTutorialState = TutorialState.Finish;
        }
    }

    /// <summary>
    /// 开始引导
    /// </summary>
    public void ShowTutorialBegin()
    {
        // On Ok, sets Begin and loads the tutorial scene. Any other close state skips instead: it
        // sets SkipTutorial, sends action 3, saves the local NewGuild flag and goes to
        // TutorialToBattle.
        GameObject _BeginDialog = Instantiate(mFactory.beginDialog) as GameObject;
        Dialog.ShowWindow(_BeginDialog, true, true, DialogFadeType.FromCenter, state =>
            {
                if (state == DialogState.Ok)
                {
                    SetTutorialState(TutorialState.Begin);

                    LoadingScene.Instance.FadeAndLoadLevel(GameUtil.SCENE_TUTORIAL, false, LoadingScene.LoadType.Common);
                }
                else
                {
                    SetTutorialState(TutorialState.SkipTutorial);

                    MsgNewbieGuild msg = new MsgNewbieGuild();
                    msg.action = 3;
                    OzTcpClient.instance.SendMsg(msg);
                    LocalData.instance.SetBoolValue(LocalData.DataType.NewGuild, true);

                    TutorialToBattle();
                }

            }, false, true, null);
    }

    #region 移动
    /// <summary>
    /// 移动教程 play 1&2
    /// </summary>
    public void ShowTutorialMove(DialogCallbackFun callback)
    {
        // The move1 dialog's close always opens move2, and the caller's callback runs only when
        // move2 closes.
        SetTutorialState(TutorialState.Move);

        GameObject _MovePfb = Instantiate(mFactory.move1Pfb) as GameObject;
        Dialog.ShowWindow(_MovePfb, true, true, DialogFadeType.FromUp, state => { ShowTutorialMove2(callback); }, true, true, null);
    }

    /// <summary>
    /// 在1,2中间显示摇杆节点
    /// </summary>
    /// <returns></returns>
    public TutorialDialogController ShowTutorialJoystick()
    {
        // The joystick hint pops up directly rather than through ShowWindow and slides in from the
        // left. The controller is returned so the caller can hide it when the stage ends.
        GameObject joystickPfb = Instantiate(mFactory.joystickPfb) as GameObject;
        //直接出现
        Dialog.PopUp(joystickPfb);
        TutorialDialogController dialogController = joystickPfb.GetComponent<TutorialDialogController>();
        dialogController.Show(DialogFadeType.FromLeft);
        return dialogController;
    }
    
    /// <summary>
    /// 移动教程 play 2
    /// </summary>
    private void ShowTutorialMove2(DialogCallbackFun callback)
    {
        GameObject _MovePfb = Instantiate(mFactory.move2Pfb) as GameObject;
        Dialog.ShowWindow(_MovePfb, true, true, DialogFadeType.FromUp, callback, true, true, null);
    }

    /// <summary>
    /// 移动教程result 点击开火
    /// </summary>
    public void ShowTutorialMoveFinish(DialogCallbackFun callback)
    {
        // tutorialTargetFinishPfb is the shared result dialog, also used after the fire and pickup
        // stages.
        GameObject _MoveFinishPfb = Instantiate(mFactory.tutorialTargetFinishPfb) as GameObject;
        Dialog.ShowWindow(_MoveFinishPfb, true, true, DialogFadeType.FromCenter, callback, true, true, null);
    }
    #endregion

    #region 开火
    /// <summary>
    /// 开火教程 用移动节点
    /// </summary>
    /// <param name="callback">出现炮弹引导按钮</param>
    public void ShowTutorialFire(DialogCallbackFun callback)
    {
        GameObject firePfb = Instantiate(mFactory.fire1Pfb) as GameObject;
        Dialog.ShowWindow(firePfb, true, true, DialogFadeType.FromUp, callback, true, true, null);
    }

    /// <summary>
    /// 在开火中间显示摇杆节点
    /// </summary>
    /// <returns></returns>
    public TutorialDialogController ShowTutorialJoystickFire()
    {
        // Same as ShowTutorialJoystick, but with the fire prefab and sliding in from the right.
        GameObject joystickPfb = Instantiate(mFactory.joystickFirePfb) as GameObject;
        //直接出现
        Dialog.PopUp(joystickPfb);
        TutorialDialogController dialogController = joystickPfb.GetComponent<TutorialDialogController>();
        dialogController.Show(DialogFadeType.FromRight);
        return dialogController;
    }

    /// <summary>
    /// 移动到炮弹教程
    /// </summary>
    public void ShowTutorialStartFire(DialogCallbackFun callback)
    {
        GameObject firePfb = Instantiate(mFactory.fire3Pfb) as GameObject;
        // The state becomes Fire when this dialog closes, before the caller's callback runs. Here
        // a null callback is checked for and skipped.
        Dialog.ShowWindow(firePfb, true, true, DialogFadeType.FromUp,
            state =>
            {
                SetTutorialState(TutorialState.Fire);
                if (callback != null) callback(state);
            }, true, true, null);
    }

    /// <summary>
    /// 炮弹教程result 拾取掉落物
    /// </summary>
    public void ShowTutorialFireFinish(DialogCallbackFun callback)
    {
        // Set before the dialog opens, so listeners see DropItem while the result dialog is still
        // showing.
        SetTutorialState(TutorialState.DropItem);
        GameObject _FireFinishPfb = Instantiate(mFactory.tutorialTargetFinishPfb) as GameObject;
        Dialog.ShowWindow(_FireFinishPfb, true, true, DialogFadeType.FromCenter, callback, true, true, null);
    }
    #endregion

    #region 拾取
    /// <summary>
    /// 拾取教程
    /// </summary>
    public void ShowTutorialDropItem()
    {
        GameObject dropPfb = Instantiate(mFactory.dropItemPfb) as GameObject;
        // No callback: the next step is driven by the pickup event, not by closing this dialog.
        Dialog.ShowWindow(dropPfb, true, true, DialogFadeType.FromUp, null, true, true, null);
    }

    /// <summary>
    /// 拾取教程result
    /// </summary>
    public void ShowTutorialDropItemFinish(DialogCallbackFun callback)
    {
        GameObject _DropFinishPfb = Instantiate(mFactory.tutorialTargetFinishPfb) as GameObject;
        Dialog.ShowWindow(_DropFinishPfb, true, true, DialogFadeType.FromCenter, callback, true, true, null);
    }
    #endregion

    #region 飞机轰炸
    /// <summary>
    /// 飞机
    /// </summary>
    public void ShowTutorialAirplane(DialogCallbackFun callback)
    {
        GameObject _AirPfb = Instantiate(mFactory.airplanePfb) as GameObject;
        Dialog.ShowWindow(_AirPfb, true, true, DialogFadeType.FromUp, callback, true, true, null);
    }
    #endregion

    #region end
    /// <summary>
    /// 完成教程
    /// </summary>
    public void ShowTutorialFinish(DialogCallbackFun callback)
    {
        // Reports action 2 and saves the local flag before the finish dialog opens, so completion
        // is recorded even if the dialog is never closed. Closing it leads to TutorialToBattle.
        MsgNewbieGuild msg = new MsgNewbieGuild();
        msg.action = 2;
        OzTcpClient.instance.SendMsg(msg);
        LocalData.instance.SetBoolValue(LocalData.DataType.NewGuild, true);

        GameObject _FinishPfb = Instantiate(mFactory.tutorialFinishPfb) as GameObject;
        Dialog.ShowWindow(_FinishPfb, true, true, DialogFadeType.FromCenter,
            state =>
            {
                TutorialToBattle();
            }, true, true, null);
    }
    #endregion

    #region exit
    /// <summary>
    /// 退出引导
    /// </summary>
    public void ExitTutorial()
    {
        // Does nothing while another window is open. Ok sends the same action 2 as finishing,
        // saves the flag and goes to TutorialToBattle; cancel leaves the tutorial running.
        if (Dialog.IsShowWindow)
            return;
        Dialog.ShowMessage(StringUtil.TUTORIAL_EXIT, StringUtil.TUTORIAL_TITLE,
            state =>
            {
                if (state == DialogState.Ok)
                {
                    MsgNewbieGuild msg = new MsgNewbieGuild();
                    msg.action = 2;
                    OzTcpClient.instance.SendMsg(msg);
                    LocalData.instance.SetBoolValue(LocalData.DataType.NewGuild, true);

                    TutorialToBattle();
                }
            }, "确定", "取消");

    }
    #endregion

    /// <summary>
    /// 创建tips通用节点
    /// </summary>
    /// <returns></returns>
    public GameObject CreateTutorialContinue()
    {
        // The instance is returned without being shown; the caller places and owns it.
        GameObject _ContinuePfb = Instantiate(mFactory.tutorialContinueTipsPfb) as GameObject;
        return _ContinuePfb;
    }

    #region private method
    /// <summary>
    /// 成为老玩家
    /// </summary>
    private void TutorialToBattle()
    {
        // The Finish state and the dungeon request with battletype 1 are sent only when this
        // dialog closes, whatever close state it reports.
        GameObject _ChangePlayerPfb = Instantiate(mFactory.tutorialFinishDialogPfb) as GameObject;
        Dialog.ShowWindow(_ChangePlayerPfb, true, true, DialogFadeType.FromCenter,
            state =>
            {
                SetTutorialState(TutorialState.Finish);

                MsgRequestEnterDungeon msg = new MsgRequestEnterDungeon();
                msg.battletype = 1;
                OzTcpClient.instance.SendMsg(msg);
            }, true, true, null);
    }
    #endregion
    #endregion
}

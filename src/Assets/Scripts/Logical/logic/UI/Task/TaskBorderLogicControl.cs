/*
 * Drives a side window that slides in from the left and holds a chat panel and a task panel.
 * OnToggle reacts to the two toggles: it opens one panel, closes the other, requests fresh data
 * for the opened one and fades the window in or out, and the tab toggles are mirrored from these.
 * The window is folded back by the OnSpringInTaskPanel notice and by UpdateView for any view other
 * than 1. It is also hidden after a fade ends while the view state is not 1. Quest updates
 * arriving from outside are forwarded to the task panel controller.
 */
using UnityEngine;
using OzNet.Client;
using game_common.net_msg;

public class TaskBorderLogicControl : BaseUIControl {
    [SerializeField]
    protected Vector4 Location;
    [SerializeField]
    protected GameObject ChatPanel;
    [SerializeField]
    protected GameObject TaskPanel;
    [SerializeField]
    protected UIToggle ChatToggle;
    [SerializeField]
    protected UIToggle TaskToggle;
    [SerializeField]
    protected UIToggle ChatTab;
    [SerializeField]
    protected UIToggle TaskTab;
    [SerializeField]
    protected GameObject Arrow;

    [SerializeField]
    private OffsetFadeWindow mFadeWindow;
    [SerializeField]
    private TaskPanelLogicControl mTaskLogicCtr;
    [SerializeField]
    private ChatPanelLogicControl mChatLogicCtr;

    void Awake()
    {
        // Overwrites any serialized reference with the child OffsetFadeWindow; the callbacks below
        // depend on it existing.
        mFadeWindow = GetComponentInChildren<OffsetFadeWindow>();
        Notice.OnSpringInTaskPanel.Listen(OnResSpringInTaskPanel);
        mFadeWindow.OnFadeFinishCallback += OnFadeFinish;
        base.Awake();
    }

    void OnDestroy()
    {
        Notice.OnSpringInTaskPanel.Release(OnResSpringInTaskPanel);
        mFadeWindow.OnFadeFinishCallback -= OnFadeFinish;
        // Calling the handler here resets the toggles and fades the window out if it was still
        // showing.
        OnResSpringInTaskPanel();
    }

    private void OnResSpringInTaskPanel()
    {
        // Acts only while the window is in its Showing phase, so a notice while the window is
        // hidden does nothing.
        if (enabled && mFadeWindow != null && mFadeWindow.Phase == BaseFadeWindow.DialogPhase.Showing)
        {
            ResetAll();
            mFadeWindow.Fade(false, DialogFadeType.FromLeft);
        }
    }

    public void UpdateTaskInfo(MsgUpdateQuestInfo updateQuestInfo)
    {
        if (mTaskLogicCtr != null)
        {
            mTaskLogicCtr.UpdateTaskInfo(updateQuestInfo);
        }

        bool miss = false;
        // The task toggle is switched on automatically only when the local flag New_Guide_Player
        // is true and some quest has state 1; otherwise the toggles are left as they are.
        bool value = LocalData.instance.GetBoolValue("New_Guide_Player");
        if (value)
        {
            for (int i = 0, count = updateQuestInfo.questdata.Count; i < count; i++)
            {
                QuestData qData = updateQuestInfo.questdata[i];
                if (qData.state == 1)
                {
                    miss = true;
                    break;
                }
            }
        }
        if (miss)
        {
            TaskToggle.value = true;
        }
    }

    public void OnResponseReward()
    {
        if (mTaskLogicCtr != null)
        {
            mTaskLogicCtr.OnResponseReward();
        }
    }

    public void RequestTaskInfo()
    {
        if (mTaskLogicCtr != null)
        {
            mTaskLogicCtr.RequestInitInfo();
        }
    }

    public void RequestChatInfo()
    {
        mChatLogicCtr.OnChatTabChanged();
    }

    public void UpdateView(int view)
    {
        if (view != 1)
        {
            ResetAll();
            UnVisiable();
        }
        else
        {
            // mOffset comes from BaseUIControl, and only view 1 shows it.
            NGUITools.SetActive(mOffset, true);
        }
    }

    private void ResetAll()
    {
        if (ChatToggle && ChatToggle.value)
        {
            ChatToggle.value = false;
        }
        if (TaskToggle && TaskToggle.value)
        {
            TaskToggle.value = false;
        }
        if (ChatTab)
        {
            ChatTab.value = false;
        }
        if (TaskTab)
        {
            TaskTab.value = false;
        }
        NGUITools.SetActive(Arrow, true);
        // Phase is forced to None so that OnResSpringInTaskPanel treats the window as no longer
        // showing.
        mFadeWindow.Phase = BaseFadeWindow.DialogPhase.None;
    }

    private void OnFadeFinish()
    {
        if (ViewManager.instance.ViewState != 1)
        {
            UnVisiable();
        }
    }

    public void Visiable()
    {
        if (mFadeWindow != null)
        {
            // Location packs two positions: x,y is where the window slides to and z,w is where it
            // slides from.
            mFadeWindow.OffsetTo = new Vector3(Location.x, Location.y);
            mFadeWindow.OffsetFrom = new Vector3(Location.z, Location.w);
            mOffset.transform.localPosition = new Vector3(-756f, 0);
        }
    }

    public void OnToggle()
    {
        // UIToggle.current is the toggle that fired this callback, so OnToggle must be wired as a
        // toggle change handler.
        bool state = UIToggle.current.value;
        if (enabled && mFadeWindow != null)
        {
            Toggle(state);
            mFadeWindow.OffsetTo = new Vector3(Location.x, Location.y);
            mFadeWindow.OffsetFrom = new Vector3(Location.z, Location.w);
            mFadeWindow.Fade(state, DialogFadeType.FromLeft);
        }

        // The tabs are copied after Toggle has cleared the other toggle, so each tab stays in step
        // with its toggle.
        TaskTab.value = TaskToggle.value;
        ChatTab.value = ChatToggle.value;
    }

    private void Toggle(bool state)
    {
        if (state)
        {
            if (UIToggle.current == ChatToggle)
            {
                // Switching one toggle on switches the other off, so only one panel is visible at
                // a time.
                TaskToggle.value = !state;
                Set(ChatPanel, state);
                Set(TaskPanel, !state);
                RequestChatInfo();
            }
            else
            {
                ChatToggle.value = !state;
                Set(ChatPanel, !state);
                Set(TaskPanel, state);
                RequestTaskInfo();
                // Opening the task panel also clears the task tip.
                TIPLogicControl.instance.UpdateTaskTip(null, false, false);
            }
            NGUITools.SetActive(Arrow, false);
        }
        else
        {
            // The arrow shows while the window is closed and hides while either panel is open.
            NGUITools.SetActive(Arrow, true);
        }
    }

    private void Set(GameObject go, bool state)
    {
        if (go != null)
        {
            NGUITools.SetActive(go, state);
        }
    }
}

/***************************************
 * 军团公告
 * **************************************/
using UnityEngine;
using game_common.net_msg;
using OzNet.Client;

/// <summary>
/// Shows the guild notice and lets the president or a deputy edit it. Edits are kept within the
/// label's pixel width, and the text is sent to the server when editing is switched off or
/// submitted.
/// </summary>
public class LegionNotice : MonoBehaviour 
{
    /// <summary>
    /// 军团公告输入口
    /// </summary>
    [SerializeField]
    private UIInput NoticeInput;
    /// <summary>
    /// 军团公共文本展示
    /// </summary>
    [SerializeField]
    private UILabel NoticeContent;
    /// <summary>
    /// 编辑状态切换为Toggle
    /// </summary>
    [SerializeField]
    private UIToggle NoticeEditor;
    /// <summary>
    /// 编辑按钮 
    /// </summary>
    [SerializeField]
    private UIButton Editable;
    /// <summary>
    /// 输入文本
    /// </summary>
    [SerializeField]
    private UILabel InputContent;
    /// <summary>
    /// 公告文本输入最大值
    /// </summary>
    private int maxSize;
    /// <summary>
    /// 军团数据
    /// </summary>
    private GuildData mGuildData;    
    private void Awake()
    {
        NoticeInput.onChange.Add(new EventDelegate(OnInputNameChanged));
        NoticeEditor.onChange.Add(new EventDelegate(OnEditorChanged));
        EventDelegate.Add(Editable.onClick, OnClickEditorAction);
        // The input limit is the notice label's width in pixels, not a character count.
        maxSize = NoticeContent.width;
        // Submit handlers are cleared here and OnSubmit is added in Start, so it is the only
        // submit handler.
        NoticeInput.onSubmit.Clear();
    }

    private void Start()
    {
        NoticeInput.onSubmit.Add(new EventDelegate(OnSubmit));
    }   

    public void Set(GuildData guildData)
    {
        if (guildData != null)
        {
            NoticeEditor.value = false;
            NoticeContent.text = guildData.info;
        }
        mGuildData = guildData;
    }

    private void OnEditorChanged()
    {
        // Turning editing on with an empty input prefills it with the current notice.
        if (NoticeEditor.value && string.IsNullOrEmpty(NoticeInput.value) && mGuildData != null)
        {
            NoticeInput.value = mGuildData.info;
        }

        
    }

    private void OnClickEditorAction()
    {
        if (mGuildData != null)
        {
            GuildMember member = LocalGuildInfo.instance.SelfInGuile;
            // Only levels 99 and 100 can toggle editing, and switching it off submits the text.
            if (member != null && (member.guild_level == 99 || member.guild_level == 100)) //副军长 军长可编辑
            {
                NoticeEditor.value = !NoticeEditor.value;
                if (!NoticeEditor.value)
                {
                    OnSubmit();
                }					
            }
        }
    }



    private void OnInputNameChanged()
    {
        string noticeStr = NoticeInput.value;

        // Loads the input label's font settings into NGUIText so the measurement below uses them.
        InputContent.UpdateNGUIText();

        // Removes trailing characters one at a time until the printed width fits within maxSize.
        for (; NGUIText.CalculatePrintedSize(noticeStr).x > maxSize; noticeStr = noticeStr.Substring(0, noticeStr.Length - 1))
        {
            
        }
        NoticeInput.value = noticeStr;    
    }

    public void OnSubmit()
    {
        
        // Acts only when editing is off, so a submit made while still editing is ignored.
        if (!NoticeEditor.value)
        {
            OnInputNameChanged();
            NoticeContent.text = NoticeInput.value;
            NoticeInput.value = string.Empty;
                        
            // The new text is written into the shared LocalGuildInfo guild data, not into
            // mGuildData, and that object is sent.
            GuildData guildData = LocalGuildInfo.instance.LocalGuildData;
            
            //不为空时讲信息发送至服务器端
            if (guildData != null)
            { guildData.info = NoticeContent.text; 
                OzTcpClient.instance.SendMsg(new MsgRequestSetGuild() { guild = guildData });
                Dialog.ShowWaiting(string.Empty, 10);
            }
        }        
    }
}

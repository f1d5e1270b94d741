/*
 * Runs a chat panel with a global tab and a legion tab. Incoming chat notices and tab switches
 * both rebuild the visible list from ChatManager's cached messages, and submitted drafts go to the
 * server as MsgChat. Shown messages are keyed by time and sender in mCacheChatDic, so repeated
 * refreshes add only new entries. Pooled ChatItem rows live in mChatItemList, at most 50 at a
 * time. Switching tabs returns every row to the pool and clears the key set before refilling, so
 * the two tabs never mix. The input field is trimmed to 50 characters as the player types.
 */
using UnityEngine;
using game_common.net_msg;
using System.Collections.Generic;

public class ChatPanelLogicControl : BaseUIControl {

    public enum ChatAction
    {
        Normal,
        Legion
    }

    [SerializeField]
    protected UITextList TextList;

    [SerializeField]
    protected UIScrollBar ScrollBar;

    [SerializeField]
    protected UIInput TextInput;

    [SerializeField]
    protected UITable TableUpdate;

    [SerializeField]
    protected Transform Parent;

    [SerializeField]
    protected UIToggle ToggleGlobal;

    [SerializeField]
    protected UIToggle ToggleLegion;

    /// <summary>
    /// Join prompt shown on the legion tab in place of the input while the player has no guild.
    /// </summary>
    [SerializeField]
    protected GameObject LegionJion;

    private UILabel mTextLable;

    private ChatManager mChatMrg;

    private ChatAction mCurrAction = ChatAction.Normal;

    /// <summary>
    /// Rows currently displayed, oldest first; ShowChatContent evicts from index 0.
    /// </summary>
    private BetterList<ChatItem> mChatItemList = new BetterList<ChatItem>();

    /// <summary>
    /// Messages already drawn, keyed as time + "_" + playerid; two messages from one player in the
    /// same second share a key, so only the first of them is shown.
    /// </summary>
    private Dictionary<string, MsgChat> mCacheChatDic = new Dictionary<string, MsgChat>();

    private void Awake()
    {
        base.Awake();
        mTextLable = TextList.GetComponentInChildren<UILabel>();
        TextInput.onChange.Add(new EventDelegate(OnInputNameChanged));
        mChatMrg = ChatManager.instance;
        // Both toggles share one handler, and the handler switches the other toggle off itself.
        EventDelegate.Add(ToggleGlobal.onChange, OnChatTabChanged);
        EventDelegate.Add(ToggleLegion.onChange, OnChatTabChanged);
    }

    /// <summary>
    /// 聊天模式切换
    /// </summary>
    public void OnChatTabChanged()
    {
        // Nothing changes until player info has arrived, because the legion branch reads guild
        // fields from it.
        if (PlayerData.instance.playerInfo == null)
        {
            return;
        }
        if (ToggleGlobal.value)
        {
            ToggleLegion.value = false;
            mCurrAction = ChatAction.Normal;
            NGUITools.SetActive(LegionJion, false);
        }
        if (ToggleLegion.value)
        {
            ToggleGlobal.value = false;
            mCurrAction = ChatAction.Legion;
            string GuildName = PlayerData.instance.playerInfo.guild_name;
            string sApplyName = PlayerData.instance.playerInfo.apply_guild;
            // Without a guild the join button replaces the input, so no legion message can be
            // typed.
            if (string.IsNullOrEmpty(GuildName))
            {
                NGUITools.SetActive(LegionJion, true);
                NGUITools.SetActive(TextInput.gameObject, false);
                // The lambda captures sApplyName at the moment of the switch. With a pending
                // application it sends MsgRequestGuildApplication, shows a waiting dialog and
                // queues LegionApplyView as the next view state; with none, the apply view is
                // opened directly.
                UIEventListener.Get(LegionJion).onClick = (GameObject go) =>
                {
                    if (!string.IsNullOrEmpty(sApplyName))
                    {
                        var msg = new MsgRequestGuildApplication();
                        OzNet.Client.OzTcpClient.instance.SendMsg(msg);

                        // 显示等待协议处理提示框
                        Dialog.ShowWaiting(string.Empty, 10.0f);
                        ViewManager.instance.ViewNextState = (int)ViewState.LegionApplyView;
                    }
                    else
                    {
                        Notice.OnSwitchToView.Fire((int)ViewState.LegionApplyView);
                    }
                    
                };
            }
        }
        else
        {
            // Legion tab off: hide the join prompt and bring the input back.
            NGUITools.SetActive(LegionJion, false);
            NGUITools.SetActive(TextInput.gameObject, true);
        }


        //显示的聊天处理
        ChatItem item = null;

        // The bound i is read once, so the loop runs size times, each pass removing the front row
        // and despawning it to the pool. The clears that follow reset the dedupe keys, so
        // UpdateChatData redraws the whole cache for the new tab.
        for (int i = mChatItemList.size, index = 0; index < i; ++index)
        {
            item = mChatItemList[0];
            mChatItemList.RemoveAt(0);
            ProtypePool.instance.DespawnObject(item.cacheGameObject, ProtypePool.ProtypeType.ChatItem);
            item = null;
        }
        mChatItemList.Clear();
        mCacheChatDic.Clear();
        UpdateChatData();
    }

    private void OnInputNameChanged()
    {
        string str = TextInput.value;

        // Drops trailing characters until at most 50 remain; for example, a 53-character paste
        // loses its last 3.
        while (str.Length > 50)
        {
            str = str.Substring(0, str.Length - 1);
        }

        TextInput.value = str;
    }

    private void Start()
    {
        // Listening from Start and releasing in OnDestroy ties chat updates to this panel's
        // lifetime.
        Notice.OnReciveChatMessage.Listen(OnReciveChat);
    }

    private void OnDestroy()
    {
        mCacheChatDic.Clear();
        mCacheChatDic = null;
        Notice.OnReciveChatMessage.Release(OnReciveChat);
    }

    /// <summary>
    /// 聊天草稿提交
    /// </summary>
    public void OnSubmit()
    {
        if (TextList != null)
        {
            // Symbols are stripped so the draft carries no NGUI markup; if the result is empty,
            // nothing is sent.
            string chatDraft = NGUIText.StripSymbols(TextInput.value);
            if (!string.IsNullOrEmpty(chatDraft))
            {
                MsgChat chat = new MsgChat();
                chat.chatdata = chatDraft;
                // The current tab picks the channel: Normal is sent as 0 and Legion as 1.
                chat.chattype = (uint)mCurrAction;
                chat.playerid = PlayerData.instance.playerId;
                OzNet.Client.OzTcpClient.instance.SendMsg(chat);
                TextInput.value = string.Empty;
            }
        }
    }

    void OnClickUrl()
    {
        if (mTextLable != null)
        {
            // Takes the link under the last NGUI hit point on the chat label and opens it with the
            // system URL handler.
            string url = mTextLable.GetUrlAtPosition(UICamera.lastHit.point);

            if (!string.IsNullOrEmpty(url))
            {
                Application.OpenURL(url);
            }
        }
    }

    /// <summary>
    /// 聊天数据刷新
    /// </summary>
    public void UpdateChatData()
    {
        // Starts from the global cache and swaps to the legion cache while the legion tab is
        // active.
        BetterList<MsgChat> CacheChatList = mChatMrg.GetCacheChatList();
        if (mCurrAction == ChatAction.Legion)
        {
            CacheChatList = mChatMrg.GetCacheLegionList();
        }
        //显示聊天内容
        MsgChat chat = null;

        for (int i = 0, length = CacheChatList.size; i < length; ++i)
        {
            chat = CacheChatList[i];
            // Messages already drawn are skipped, so calling this on every incoming message adds
            // only the new ones.
            if (mCacheChatDic.ContainsKey(chat.time.ToString() + "_" + chat.playerid))
            {
                continue;
            }
            mCacheChatDic.Add(chat.time.ToString() + "_" + chat.playerid, chat);
            ShowChatContent(chat);
        }
    }

    private void OnReciveChat(MsgChat chat)
    {
        // The received message itself is ignored; the whole cache is rescanned instead.
        UpdateChatData();
    }

    /// <summary>
    /// 显示聊天内容
    /// </summary>
    private void ShowChatContent(MsgChat chat)
    {
        int count = mChatItemList.size;
        ChatItem item = null;
        GameObject tagItem = null;
        // Keeps at most 50 rows: before the 51st is added the oldest is despawned, so a full list
        // stays at 50.
        while (count >= 50)
        {
            item = mChatItemList[0];
            mChatItemList.RemoveAt(0);
            ProtypePool.instance.DespawnObject(item.cacheGameObject, ProtypePool.ProtypeType.ChatItem);
            count = mChatItemList.size;
            item = null;
        }

        tagItem = ProtypePool.instance.SpawnObject(ProtypePool.ProtypeType.ChatItem);
        // If the pool returns null, the message is still recorded as shown but gets no row.
        if (tagItem != null)
        {
            item = tagItem.GetComponent<ChatItem>();
            mChatItemList.Add(item);
            // Reparents under the table root and resets the local transform so a pooled row does
            // not keep an old position or scale.
            item.cacheTransform.parent = Parent;
            item.cacheTransform.localScale = Vector3.one;
            item.cacheTransform.localPosition = Vector3.zero;
            item.cacheTransform.localRotation = Quaternion.identity;
            NGUITools.SetActive(item.cacheGameObject, true);
            // Passing OnRefreshTable lets the row reposition the table after it resizes its
            // background.
            item.Set(chat, OnRefreshTable);
        }
    }

    private void OnRefreshTable()
    {
        TableUpdate.Reposition();
    }

    private void RecycleChatItem()
    {
        int count = mChatItemList.size;
        ChatItem item = null;
        while (count > 0)
        {
            item = mChatItemList.Pop();
            Destroy(item.cacheGameObject);
            count = mChatItemList.size;
        }
    }

}

/*
 * Fills one chat row from a MsgChat. It shows the sender name with level, a local HH:mm time taken
 * from the Unix-seconds stamp, and the message text tinted green for the local player and
 * grey-beige for others. It also sets a level badge sprite. It then grows the background to fit
 * the text and calls the owner's callback so the surrounding table can lay itself out again.
 */
using UnityEngine;
using System;
using game_common.net_msg;

public class ChatItem : MonoBehaviour
{
    [SerializeField]
    private Transform Border;

    [SerializeField]
    private UISprite SpriteBorder;

    [SerializeField]
    private UISprite Icon;

    [SerializeField]
    private UILabel Name;

    [SerializeField]
    private UILabel Times;

    [SerializeField]
    private UILabel Content;

    private EventDelegate.Callback OnResizeBorder;

    [HideInInspector]
    public GameObject cacheGameObject;

    [HideInInspector]
    public Transform cacheTransform;

    private MsgChat mMsgChat;

    public MsgChat CachedMsgChat { get { return mMsgChat; } }


    private void Awake()
    {
        cacheGameObject = gameObject;
        cacheTransform = transform;
    }

    /// <summary>
    /// 设置聊天内容
    /// </summary>
    public void Set(MsgChat chat, EventDelegate.Callback callback = null)
    {
        Name.text = NGUIText.EscapeSymbols(chat.playername) + "  Lv" + chat.level;
        // The Unix epoch is shifted to local time, then advanced by chat.time seconds.
        DateTime start = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
        start = start.AddSeconds(chat.time);
        Times.text = start.ToString("HH:mm");
        string bc;
        if (chat.playerid == PlayerData.instance.playerId)
        {
            bc = "[66ee66]";
        }
        else
        {
            bc = "[D9D7C8]";
        }
        Content.text = bc + NGUIText.EscapeSymbols(chat.chatdata) + "[-]";
        OnResizeBorder = callback;
        mMsgChat = chat;
        cacheGameObject.name = "ChatItem_" + chat.time;
        // Level badges are zero-padded to three digits: level 7 gives Level/dj007.
        Icon.spriteName = string.Format("Level/dj{0:000}", chat.level);
        Icon.MakePixelPerfect();
        ResizeBorder();
    }

    /// <summary>
    /// 改变聊天框背景大小
    /// </summary>
    private void ResizeBorder()
    {
        Bounds bds = NGUIMath.CalculateRelativeWidgetBounds(Border);
        // The background is 20 units taller than the content, rounded up: content 53.2 high gives
        // 74.
        SpriteBorder.height = Mathf.CeilToInt(bds.size.y + 20);
        if (OnResizeBorder != null)
            OnResizeBorder();
    }
}

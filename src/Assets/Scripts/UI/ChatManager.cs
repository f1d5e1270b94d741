/*
 * Receives chat and notice messages from the TCP client and keeps bounded caches of them. OnInit
 * must be called to create the lists and register the listeners, and later calls do nothing. Chat
 * messages are stored by channel and announced through Notice.OnReciveChatMessage. Each notice is
 * cached, then taken straight back out and shown by the overall notice control. Every cache drops
 * its oldest entry once it reaches MAX_SIZE.
 */
using UnityEngine;
using System;
using System.Text;
using OzNet.Client;
using ProtoBuf.Net;
using game_common.net_msg;

public class ChatManager: MonoBehaviour {

    /// <summary>
    /// 有多少条消息，没有必要全部缓存起来，这也是由服务器来提供数据查询的
    /// </summary>
    public const int MAX_SIZE = 50;

    private BetterList<MsgChat> mCacheChat;

    private BetterList<MsgChat> mCacheLegion;

    private BetterList<MsgNotice> mCacheNotice;

    // 缓存聊天信息
    private BetterList<MsgChat> mCachedChatList;

    private bool bInit;

    public static ChatManager instance {
        get {
            return NSingleton.GetScriptSingleton<ChatManager>(true);
        }
    }

    public void OnInit() {
        if (!bInit) {
            bInit = true;
            mCacheChat = new BetterList<MsgChat>();
            mCacheNotice = new BetterList<MsgNotice>();
            mCachedChatList = new BetterList<MsgChat>();
            mCacheLegion = new BetterList<MsgChat>();

            OzTcpClient.instance.AddMessageListener<MsgChat>(OnResponseChat);
            OzTcpClient.instance.AddMessageListener<MsgNotice>(OnResponseNotice);
        }
    }

    protected void OnResponseChat(Msg msg, MsgRouter target)
    {
        MsgChat chat = msg as MsgChat;
        CacheChatContent(chat);
        Notice.OnReciveChatMessage.Fire(chat);
    }

    protected void OnResponseNotice(Msg msg, MsgRouter target)
    {
        MsgNotice notice = msg as MsgNotice;
        CacheNoticeContent(notice);
        
        // UpdateNotice takes the oldest cached notice, which is the one just added when no others
        // are waiting.
        UpdateNotice();
    }

    private void CacheChatContent(MsgChat msgChat)
    {
        // Chat type 0 goes to the general cache, and every other type goes to the legion cache.
        if (msgChat.chattype == 0)
        {
            // Oldest messages are removed first, so after the add the list holds at most MAX_SIZE
            // entries.
            while (mCacheChat.size >= MAX_SIZE)
            {
                mCacheChat.RemoveAt(0);
            }
            mCacheChat.Add(msgChat);
        }
        else
        {
            while (mCacheLegion.size >= MAX_SIZE)
            {
                mCacheLegion.RemoveAt(0);
            }
            mCacheLegion.Add(msgChat);
        }
    }

    private void CacheNoticeContent(MsgNotice notic)
    {
        while (mCacheNotice.size >= MAX_SIZE)
        {
            mCacheNotice.RemoveAt(0);
        }
        mCacheNotice.Add(notic);
    }

    public BetterList<MsgChat> GetCacheChatList()
    {
        // Returns the live list, so callers see later additions and removals.
        return mCacheChat;
    }

    public BetterList<MsgChat> GetCacheLegionList()
    {
        return mCacheLegion;
    }

    public MsgChat GetCacheChatContent()
    {
        if (mCacheChat.size > 0)
        {
            MsgChat msg = mCacheChat[0];
            mCacheChat.RemoveAt(0);
            // A message read here is moved into mCachedChatList, which is capped the same way.
            ChacheTheChatMessage(msg);
            return msg;
        }
        return null;
    }

    public MsgNotice GetCacheNoticeContent()
    {
        if (mCacheNotice.size > 0)
        {
            MsgNotice msg = mCacheNotice[0];
            mCacheNotice.RemoveAt(0);
            return msg;
        }
        return null;
    }

    private void ChacheTheChatMessage(MsgChat chat)
    {
        while (mCachedChatList.size >= MAX_SIZE)
        {
            mCachedChatList.RemoveAt(0);
        }
        mCachedChatList.Add(chat);
    }

    private void UpdateNotice()
    {
        MsgNotice notic = GetCacheNoticeContent();
        if (notic != null)
        {
            UTF8Encoding utf8 = new UTF8Encoding();
            // The notice text is encoded to UTF-8 bytes and decoded back before display.
            Byte[] encodedBytes = utf8.GetBytes(notic.notice);
            string decodedString = utf8.GetString(encodedBytes);

            OverallNoticeControl.instance.Notice(decodedString);
        }
    }
}

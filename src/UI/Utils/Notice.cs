/*
 * Static notice channels that let UI code talk without holding direct references to each other.
 * One component calls Listen on a shared field of Notice with a handler, and another calls Fire on
 * the same field. Every handler subscribed at that moment then runs synchronously with the fired
 * arguments. The four wrapper classes differ only in how many arguments a handler takes.
 * Subscriptions live in static fields for the whole run, so a handler stays attached until the
 * same delegate is passed to Release.
 */
using UnityEngine;

public static class Notice
{
	/// <summary>
	/// Handler shapes for zero to three arguments; each NoticeBase wrapper stores one of these
	/// shapes as its private event.
	/// </summary>
	public delegate void NoticeFun();
	public delegate void NoticeFun<T>(T iMem);
	public delegate void NoticeFun<T,V>(T iMem1,V iMem2);
	public delegate void NoticeFun<T,V,W>(T iMem1,V iMem2,W iMem3);

	//notices
	public static NoticeBase2Param<int,PartType> OnSelectTank = new NoticeBase2Param<int, PartType>();
	public static NoticeBase1Param<int> OnSwitchToView = new NoticeBase1Param<int>();
	public static NoticeBase1Param<bool> OnShowShopView = new NoticeBase1Param<bool>();
	public static NoticeBase0Param OnRequestBack = new NoticeBase0Param();
	public static NoticeBase2Param<int, bool> OnLoadTankModalByType = new NoticeBase2Param<int, bool>();
	public static NoticeBase0Param OnCancelSpecialPart = new NoticeBase0Param();
	public static NoticeBase0Param OnSpringInTaskPanel = new NoticeBase0Param();
	public static NoticeBase2Param<float,AudioClassifier.AudioType> OnAudioChanged = new NoticeBase2Param<float,AudioClassifier.AudioType>();
	public static NoticeBase0Param OnNotifyEscGame = new NoticeBase0Param();
	public static NoticeBase0Param OnRefreshLocalData = new NoticeBase0Param();
	public static NoticeBase0Param OnStrengthTankPart = new NoticeBase0Param();
    public static NoticeBase1Param<game_common.net_msg.MsgChat> OnReciveChatMessage = new NoticeBase1Param<game_common.net_msg.MsgChat>();
    public static NoticeBase1Param<bool> OnRequestFullScreen = new NoticeBase1Param<bool>();
    public static NoticeBase0Param OnRequestSetBattle = new NoticeBase0Param();
    public static NoticeBase0Param OnBagDataRefresh = new NoticeBase0Param();
    public static NoticeBase0Param OnTrigleTankSpin = new NoticeBase0Param();
    public static NoticeBase2Param<game_common.net_msg.TankData,bool> OnRequestCoatData = new NoticeBase2Param<game_common.net_msg.TankData, bool>();
    public static NoticeBase1Param<bool> OnRequestInfoClickable = new NoticeBase1Param<bool>();
    public static NoticeBase1Param<game_common.net_msg.PlayerSummary> OnResponsePlayerSummary = new NoticeBase1Param<game_common.net_msg.PlayerSummary>();
    public static NoticeBase1Param<TankPartType> OnSelectSpecialPart = new NoticeBase1Param<TankPartType>();
    public static NoticeBase1Param<int> OnRequestSpecialStep = new NoticeBase1Param<int>();
    public static NoticeBase1Param<int> OnResponseGuideStep = new NoticeBase1Param<int>();
    public static NoticeBase1Param<int> OnResponseGuildStepComplete = new NoticeBase1Param<int>();
    public static NoticeBase3Param<int, PartType, int> OnSelectTankChange = new NoticeBase3Param<int, PartType, int>();
}

public class NoticeBase0Param
{
    public NoticeBase0Param() {}
    
    /// <summary>
    /// The event is private, so outside code can only subscribe, unsubscribe or fire through the
    /// methods below and can never clear or replace the whole handler list.
    /// </summary>
    private event Notice.NoticeFun eventhandle;
    /// <summary>
    /// With no listeners the event is null, so this check makes firing an empty channel do nothing
    /// instead of throwing a NullReferenceException. Handlers run in the order they were added, and
    /// an exception thrown by one stops the handlers after it.
    /// </summary>
    public void Fire() 
    {
        if(eventhandle != null)
        {
            eventhandle();
        }
    }
    /// <summary>
    /// Adding the same delegate twice makes it run twice on each Fire.
    /// </summary>
    public void Listen(Notice.NoticeFun Fun) 
    {
        eventhandle += Fun;
    }
    /// <summary>
    /// Removes one occurrence of a matching delegate; releasing a delegate that was never added
    /// leaves the list unchanged.
    /// </summary>
    public void Release(Notice.NoticeFun Fun) 
    {
        if(eventhandle != null)
        {
            eventhandle -= Fun;
        }
    }
    
}



public class NoticeBase1Param<T>
{
    public NoticeBase1Param(){}
    
    private event Notice.NoticeFun<T> eventhandle;
    public void Fire(T iMem)
    {
        if(eventhandle != null)
        {
            eventhandle(iMem);
        }
    }
    public void Listen(Notice.NoticeFun<T> Fun)
    {
        eventhandle += Fun;
    }
    
    public void Release(Notice.NoticeFun<T> Fun)
    {
        if(eventhandle != null)
        {
            eventhandle -= Fun;
        }
    }
}


public class NoticeBase2Param<T,V>
{
    public NoticeBase2Param() {}
    
    private event Notice.NoticeFun<T,V> eventhandle;
    public void Fire(T iMem1,V iMem2) 
    {
        if(eventhandle != null)
        {
            eventhandle(iMem1,iMem2);
        }
    }
    public void Listen(Notice.NoticeFun<T,V> Fun) 
    {
        eventhandle += Fun;
    }
    public void Release(Notice.NoticeFun<T,V> Fun) 
    {
        if(eventhandle != null)
        {
            eventhandle -= Fun;
        }
    }
    
}


public class NoticeBase3Param<T,V,W>
{
    public NoticeBase3Param() {}
    
    private event Notice.NoticeFun<T,V,W> eventhandle;
    public void Fire(T iMem1,V iMem2,W iMem3) 
    {
        if(eventhandle != null)
        {
            eventhandle(iMem1,iMem2,iMem3);
        }
    }
    public void Listen(Notice.NoticeFun<T,V,W> Fun) 
    {
        eventhandle += Fun;
    }
    public void Release(Notice.NoticeFun<T,V,W> Fun) 
    {
        if(eventhandle != null)
        {
            eventhandle -= Fun;
        }
    }
    
}

/*
 * Purchase panel for a tank, coat or sign item. Set must run first: it records the item and its
 * part type, and for tanks it turns the panel toggle on and refreshes TankBuyer's cost. Tanks are
 * bought through the score and gold buttons, which check the local balance against the
 * TankBaseInfo config and then send MsgBuyTank. Coats and signs go through OnCkickButtonBuyAction,
 * using the type from the item's config. Every purchase request opens a waiting dialog timed at
 * float.MaxValue and plays a coin sound.
 */
using UnityEngine;

public class BuyTankControl : BaseUIControl
{
    protected PartType mType;
    protected CostType mCost;
    protected int mIndex;

    //购买坦克
    [SerializeField]
    private TankBuyUpdater TankBuyer;
    [SerializeField]
    private TimeBuyUpdater TimeBuyer;

    private UIToggle BuyPanelType;

    private WindowFadeColor mWindowFade;

    protected enum CostType
    {
        Gold = 1,
        Coin = 2,
    }

    void Awake()
    {
        base.Awake();

        BuyPanelType = this.GetComponent<UIToggle>();

        mWindowFade = GetComponent<WindowFadeColor>();
    }

    public void FadeToCenter(bool inFade)
    {
        // Fading is skipped when no WindowFadeColor exists or the object is inactive in the
        // hierarchy.
        if (mWindowFade != null && gameObject.activeInHierarchy)
        {
            mWindowFade.FadeToCenter(inFade);
        }
    }
    
    protected BaseObject baseObj;

    public void Set(BaseObject obj, int index)
    {
        // This is an exact type comparison, so a subclass of Tank or Coat falls to the Sign branch
        // along with every other type.
        if (obj.GetType() == typeof(Tank))
        {
            mType = PartType.Tank;
            BuyPanelType.value = true;

            TankBuyer.UpdateCost(obj);

        }
        else if (obj.GetType() == typeof(Coat))
        {
            mType = PartType.Coat;
            BuyPanelType.value = false;
        }
        else
        {
            mType = PartType.Sign;
            BuyPanelType.value = false;
        }

        baseObj = obj;

        mIndex = index;
    }

    public void OnCkickButtonBuyAction()
    {
        switch (mType)
        {
            // Tanks are bought through the score and gold buttons instead.
            case PartType.Tank:
                break;
            case PartType.Coat:
                OnRequestBuyCoat();
                break;
            case PartType.Sign:
                OnRequestBuySign();
                break;
            default:
                break;
        }
    }

    public void OnCkickButtonBuyFreeAction()
    {
        OzNet.Client.OzTcpClient.instance.SendMsg(new game_common.net_msg.MsgDailySign() { action = 1 });
    }

    /// <summary>
    /// 买按钮按下
    /// </summary>
    public void OnCkickButtonBuyScoreAction()
    {   
        //通过场景表获得需要物品的类型跟价格
        TankBaseInfo tankInfo = TankBaseInfo.ReadConfigItem(baseObj.Type);
        int iTankType = 0;
        CostType costIndex = CostType.Gold;
        int cost = 0;

        // Without a config entry, cost stays 0 and type stays 0, so the balance check passes and
        // type 0 is sent. With a score of 50 and a tank priced at 80, the alert shows and nothing
        // is sent.
        if (tankInfo != null)
        {
            cost = tankInfo.Score;
            iTankType = tankInfo.Type;
        }
        
        if (PlayerData.instance.playerInfo.score < cost)
        {
            Dialog.Alert( "功绩不足" );
            return;
        }

        OnRequestBuyTank(iTankType, (int)costIndex);
    }
    /// <summary>
    /// 买按钮按下
    /// </summary>
    public void OnCkickButtonBuyGoldAction()
    {
        //通过场景表获得需要物品的类型跟价格
        TankBaseInfo tankInfo = TankBaseInfo.ReadConfigItem(baseObj.Type);  
        int iTankType = 0;        
        CostType costIndex = CostType.Coin;
        int cost = 0;
        
        if (tankInfo != null)
        {
            cost = tankInfo.Gold;
            iTankType = tankInfo.Type;            
        }
        
        if (PlayerData.instance.playerInfo.goldnum < cost)
        {
            Dialog.Alert( "钻石不足" );
            return;
        }

        OnRequestBuyTank(iTankType, (int)costIndex);
    }

    #region 功能性函数
    /// <summary>
    /// 请求购买坦克
    /// </summary>
    private void OnRequestBuyTank(int type, int costType)
    {
        // costtype carries the int value of the CostType chosen by the calling button (Gold = 1,
        // Coin = 2).
        game_common.net_msg.MsgBuyTank request = new game_common.net_msg.MsgBuyTank();
        request.type = type;
        request.costtype = costType;

        OzNet.Client.OzTcpClient.instance.SendMsg(request);

        Dialog.ShowWaiting(string.Empty, float.MaxValue);

        AudioManager.instance.Play("OffLine_coins", false);
    }

    /// <summary>
    /// 购买涂装
    /// </summary>
    private void OnRequestBuyCoat()
    {
        Coats coatInfo = baseObj.GetConfig() as Coats;
        int type = 0; 
        // If the config is not a Coats entry, type stays 0 and the request is still sent.
        if (coatInfo != null)
        {
            int cost = coatInfo.Price;
            type = coatInfo.Type;
        }
        
        game_common.net_msg.MsgBuyCoating request = new game_common.net_msg.MsgBuyCoating();
        request.type = type;
        
        OzNet.Client.OzTcpClient.instance.SendMsg(request);

        Dialog.ShowWaiting(string.Empty, float.MaxValue);

        AudioManager.instance.Play("OffLine_coins", false);
    }

    private void OnRequestBuySign()
    {
        Signs SignInfo = baseObj.GetConfig() as Signs;
        int type = 0;
        // As with coats, a missing Signs config sends type 0.
        if (SignInfo != null)
        {
            int cost = SignInfo.Price;
            type = SignInfo.Type;
        }

        game_common.net_msg.MsgBuySign request = new game_common.net_msg.MsgBuySign();
        request.type = type;

        OzNet.Client.OzTcpClient.instance.SendMsg(request);

        Dialog.ShowWaiting(string.Empty, float.MaxValue);

        AudioManager.instance.Play("OffLine_coins", false);
    }

    #endregion
}

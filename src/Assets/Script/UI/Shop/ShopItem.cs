/*
 * Shows a single shop offer and handles its purchase. Set fills the labels from a ShopInfo and
 * keeps that offer for GetReward. Coin offers are bought with gold after a confirm dialog that
 * sends MsgExchangeCoin, while other offers start a recharge request through LoginAdapter.
 * ShopInfo carries offer data, and ShowedAwardControl holds item references and has an empty Set.
 */
using UnityEngine;
using game_common.net_msg;

using SelvaVik.Client;
using OzNet.Client;

public class ShopItem : MonoBehaviour
{
    [SerializeField]
    private UILabel ReNum;
    [SerializeField]
    private UILabel Cost;
    [SerializeField]
    private UISprite Icon;
    [SerializeField]
    private GameObject Extra;
    [SerializeField]
    private UILabel Rate;
    
    [SerializeField]
    private UIButton RewardButton;

    private ShopInfo mInfo;
    
    public void Set(ShopInfo info)
    {
        // Clearing mInfo first makes a null offer unbuyable; the labels keep whatever text they
        // showed before.
        mInfo = null;
        if(info != null)
        {
            ReNum.text = "x" + info.Num.ToString();
            Cost.text = info.Cost.ToString();

            // Coin offers show Extra as a percentage after a prefix, while gold offers show the
            // raw number.
            if (info.ReType == ShopType.Coin)
            {
                Rate.text = StringUtil.SHOP_EXTRA_INFO + info.Extra.ToString() + "%";
            }
            else if (info.ReType == ShopType.Gold)
            {
                Rate.text = info.Extra.ToString();
            }

            // The extra badge is visible only when Extra is above 0.
            NGUITools.SetActive(Extra, info.Extra > 0);

            if(info.ReType == ShopType.Coin)
            {
                // Only coin offers change the icon, and its name comes from the id: Id 3 gives
                // "Shop/ShopIcon3".
                Icon.spriteName = "Shop/ShopIcon" + info.Id;
                Icon.MakePixelPerfect();
            }
            

            mInfo = info;
        }
    }

    public void GetReward()
    {
        if (mInfo == null)
            return;
        if (mInfo.ReType == ShopType.Coin)
        {        
            // The player's gold balance is checked before confirming. A shortfall shows a notice
            // with no callback, so nothing is sent.
            if (PlayerData.instance.playerInfo.goldnum >= mInfo.Cost)
            {
                Dialog.ShowMessage(string.Format(StringUtil.SHOP_BUY_TIP, mInfo.Cost.ToString(), StringUtil.SHOP_GOLD, mInfo.Num.ToString(), StringUtil.SHOP_COIN), StringUtil.TITLE, OnConfirmBuy, StringUtil.OK, StringUtil.CANCEL);
            }
            else
            {
                Dialog.ShowMessage(string.Format(StringUtil.SHOP_NOT_ENOUGH, StringUtil.SHOP_GOLD), StringUtil.TITLE, null, StringUtil.OK);
            }
        }
        else
        {
            // The recharge request passes the offer's cost and the player id as a string, behind a
            // 2-second waiting dialog.
            Dialog.ShowWaiting(string.Empty, 2f);
            LoginAdapter.instance.RequestIncharge(mInfo.Cost, PlayerData.instance.playerId.ToString());
        }
    }

    /// <summary>
    /// The exchange is sent only when the player confirms, and a 10-second waiting dialog then
    /// covers the server reply.
    /// </summary>
    private void OnConfirmBuy(DialogState state)
    {
        if (state == DialogState.Ok)
        {
            OzTcpClient.instance.SendMsg(new MsgExchangeCoin()
            {
                type = mInfo.Id
            });

            Dialog.ShowWaiting(string.Empty, 10f);
        }
    }



}

/// <summary>
/// As filled by ShopDataPool, Type is the currency paid and ReType is the currency received.
/// </summary>
public class ShopInfo
{
    public ShopType Type;
    public int Num;
    public int Extra;
    public int Cost;
    public ShopType ReType;
    public int Id;
}


public class ShowedAwardControl : MonoBehaviour
{
    [SerializeField]
    private UILabel[] ItemNums;
    [SerializeField]
    private UISprite[] ItemIcons;   
    [SerializeField]
    private GameObject[] Items;

    public void Set(game_common.net_msg.MsgExchangeCode data)
    {
    }
}

/*
 * Backs the shop window's gold and coin tabs. ShopDataPool builds both offer lists from
 * StoreConfig and GoldStoreConfig the first time either list is read. ShopControl pushes an offer
 * array onto a fixed row of ShopItem slots. ShopBorderLogicControl creates these helpers in Awake,
 * starts hidden, and refills the selected tab each time it becomes visible or the tab changes.
 */
using UnityEngine;
using CodeGame.Shared.Core;
using CodeGame.Server;
using CodeGame.Server.P2P;
using CodeGame;
using CodeGame.Server.Match;
using CodeGame.Shared.Util;
using CodeGame.Shared;
using CodeGame.Shared.Map;
using CodeGame.Shared.Object;
using CodeGame.Shared.Collide;
using DrariMex.XmlConfig;
using SelvaVik.Client;
using game_common.net_msg;
using game_common.protocol;

internal class ShopControl
{
    private ShopItem[] mItems;

    public ShopControl(ShopItem[] items)
    {
        mItems = items;
    }

    /// <summary>
    /// Slot i gets infos[i] when it exists and null otherwise. With 6 slots and 4 offers, slots 4
    /// and 5 are cleared; offers beyond the slot count are dropped, and a null array clears every
    /// slot.
    /// </summary>
    public void Set(ShopInfo[] infos)
    {
        int len = mItems.Length;
        for (int i = 0; i < len; ++i)
        {
            var info = infos != null && infos.Length > i ? infos[i] : null;
            mItems[i].Set(info);
        }
    }
}

internal class ShopDataPool
{
    private BetterList<ShopInfo> mGoldInfoData;

    private BetterList<ShopInfo> mCoinInfoData;

    /// <summary>
    /// Config rows are read by 1-based index. Only StoreConfig rows with MoneyType 1 enter the coin
    /// list, each paid in gold and rewarding coins. Every GoldStoreConfig row enters the gold list,
    /// paid in RMB and rewarding gold.
    /// </summary>
    public void BuildData()
    {
        int size = StoreConfig.Size;
        StoreConfig item;

        mCoinInfoData = new BetterList<ShopInfo>();
        mGoldInfoData = new BetterList<ShopInfo>();

        for (int i = 0; i < size; ++i)
        {
            item = StoreConfig.ReadConfigItem(i + 1);
            ShopInfo info = new ShopInfo();
            if (item.MoneyType == 1)
            {
                info.Id = item.Type;
                info.ReType = ShopType.Coin;
                info.Type = ShopType.Gold;
                info.Num = item.Reward;
                info.Extra = item.Rate;
                info.Cost = item.Money;
                mCoinInfoData.Add(info);
            }
        }

        size = GoldStoreConfig.Size;
        GoldStoreConfig goldInfo;
        for (int i = 0; i < size; ++i)
        {
            goldInfo = GoldStoreConfig.ReadConfigItem(i + 1);
            ShopInfo info = new ShopInfo();
            info.Id = goldInfo.Type;
            info.ReType = ShopType.Gold;
            info.Type = ShopType.RMB;
            info.Num = goldInfo.Gold;
            info.Cost = goldInfo.Money;
            info.Extra = goldInfo.Extend;
            mGoldInfoData.Add(info);
        }           
    }
    
    /// <summary>
    /// Reading either property first builds both lists, so a later read of the other property does
    /// not rebuild them.
    /// </summary>
    public ShopInfo[] GoldData
    {
        get
        {
            if(mGoldInfoData == null)
            {
                BuildData();
            }
            return mGoldInfoData.ToArray();
        }
    }
    public ShopInfo[] CoinData
    {
        get
        {
            if (mCoinInfoData == null)
            {
                BuildData();
            }
            return mCoinInfoData.ToArray();
        }
    }

}

public class ShopBorderLogicControl : BaseUIControl
{
    [SerializeField]
    private OffsetFadeWindow mFadeWindow;

    [SerializeField]
    private ShopItem[] GoldItems;
    [SerializeField]
    private ShopItem[] CoinItems;

    [SerializeField]
    private UIToggle ToggleGold;
    [SerializeField]
    private UIToggle ToggleCoin;

    private ShopControl mGoldControl;
    private ShopControl mCoinControl;

    private ShopDataPool mDataPool;

    private void Awake()
    {
        base.Awake();


        mGoldControl = new ShopControl(GoldItems);
        mCoinControl = new ShopControl(CoinItems);

        mDataPool = new ShopDataPool();

        
        // The gold tab's button is disabled, so that tab cannot be chosen by clicking it.
        ToggleGold.GetComponent<UIButton>().isEnabled = false;

        UnVisiable();

    }

    /// <summary>
    /// Hides the window only when the fade that just ended was a fade-out.
    /// </summary>
    private void OnFadeFinish()
    {
        if (mFadeWindow.Phase == BaseFadeWindow.DialogPhase.FadeOut)
        {
            UnVisiable();
        }
    }

    protected override void VisiableChange(bool value)
    {
        base.VisiableChange(value);

        if (value)
        {
            OnTabChanged();
        }
    }

    /// <summary>
    /// Slots are refilled only when exactly one toggle is on; with both on or both off, nothing
    /// changes.
    /// </summary>
    public void OnTabChanged()
    {
        if(ToggleCoin.value && !ToggleGold.value)
        {
            mCoinControl.Set(mDataPool.CoinData);
        }
        if (!ToggleCoin.value && ToggleGold.value)
        {
            mGoldControl.Set(mDataPool.GoldData);

        }
    }
}

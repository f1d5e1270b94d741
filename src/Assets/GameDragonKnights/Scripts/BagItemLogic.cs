/*
 * Displays one bag slot. Set fills the slot from a BagData record, or clears it when given null,
 * and always leaves the slot deselected. Pressing the slot's border opens a consumable tooltip,
 * and releasing it closes the tooltip.
 */
using UnityEngine;
using game_common.net_msg;
public class BagItemBindingParams : BindingParams
{
    [SerializeField]
    private GameObject SelectLight;
    [SerializeField]
    private UISprite ItemIcon;
    [SerializeField]
    private UILabel ItemNum;
    [SerializeField]
    private GameObject Border;
}
public class BagItemLogic : DynamicComponent
{
    /// <summary>
    /// These mirror the serialized fields of BagItemBindingParams, with a dynamic_ prefix.
    /// </summary>
    private GameObject dynamic_SelectLight;
    private UISprite dynamic_ItemIcon;
    private UILabel dynamic_ItemNum;
    private GameObject dynamic_Border;

    private ConsumeItemConfig mItemConfig = null;
    private BagData mBagData = null;
    protected new void Awake()
    {
        base.Awake();
        // Press and release both route to OnPressBagItem, with press telling them apart.
        UIEventListener.Get(dynamic_Border).onPress = OnPressBagItem;
    }
    public void Set(BagData data)
    {
        if (data != null)
        {
            mItemConfig = ConsumeItemConfig.ReadConfigItem(data.itemid);
            NGUITools.SetActive(dynamic_ItemIcon.gameObject, true);
            if (dynamic_ItemNum != null)
            {
                dynamic_ItemNum.text = data.num.ToString();
            }
            // The icon sprite name comes from the config. For example, ItemIcon 12 gives
            // "Icon/Part12". The tint is TANK_LEVEL indexed by ItemPriority.
            dynamic_ItemIcon.spriteName = string.Format("Icon/Part{0}", mItemConfig.ItemIcon);
            dynamic_ItemIcon.MakePixelPerfect();
            NGUITools.ApplySpriteColor(dynamic_ItemIcon.gameObject, GameUtil.TANK_LEVEL[mItemConfig.ItemPriority]);
        }
        else
        {
            // Clearing the config here makes later presses on an empty slot show no tooltip.
            mItemConfig = null;
            NGUITools.SetActive(dynamic_ItemIcon.gameObject, false);
            dynamic_ItemNum.text = string.Empty;
        }
        mBagData = data;
        SelectItem(false);
    }
    public void SelectItem(bool selected)
    {
        if (selected == true)
        {
            NGUITools.SetActive(dynamic_SelectLight, true);
        }
        else
        {
            NGUITools.SetActive(dynamic_SelectLight, false);
        }
    }
    /// <summary>
    /// Release closes the tooltip even when no tooltip was shown.
    /// </summary>
    private void OnPressBagItem(GameObject go, bool press)
    {
        if (press)
        {
            if (mItemConfig != null)
            {
                TooltipLogicControl.instance.ShowComsumeItemTip(mItemConfig);
            }
        }
        else 
        {
            TooltipLogicControl.instance.ClosTooltip();
        }
    }
}

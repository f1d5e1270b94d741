/*
 * Fills a consumable-item tooltip from its config: the icon and name are tinted by item priority,
 * with a shared description line above the item's own text.
 */
using UnityEngine;

public class BagpackTooltip : DynamicComponent
{
    private UISprite dynamic_Icon;
    private UILabel dynamic_Name;
    private UILabel dynamic_Description1;
    private UILabel dynamic_Description2;

    public void Set(ConsumeItemConfig data)
    {
        dynamic_Icon.spriteName = string.Format("Icon/Part{0}", data.ItemIcon);
        NGUITools.ApplySpriteColor(dynamic_Icon.gameObject, GameUtil.TANK_LEVEL[data.ItemPriority]);
        dynamic_Name.text = data.ItemName;
        dynamic_Name.color = GameUtil.TANK_LEVEL[data.ItemPriority];
        dynamic_Description1.text = StringUtil.COMSUNM_DES;
        dynamic_Description2.text = data.ItemDesc;
    }
}

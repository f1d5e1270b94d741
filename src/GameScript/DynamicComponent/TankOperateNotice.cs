/*
 * Fills a buy-tank prompt with a cost, button text, description and cost-type sprite name, and
 * lets the caller read back whether the prompt's checkbox was ticked.
 */
using UnityEngine;

/// <summary>
/// 购买坦克提示框
/// </summary>
public class TankOperateNotice : DynamicComponent
{
    private UILableSprite dynamic_Cost;
    private UILabel dynamic_BuyText;
    private UILabel dynamic_Description;
    private UIToggle dynamic_Check;
    private UISprite dynamic_CostType;

    public void Set(int cost, string buyText, string descrption, string costType)
    {
        dynamic_Cost.text = cost.ToString();
        dynamic_BuyText.text = buyText;
        dynamic_Description.text = descrption;
        // The checkbox is cleared on every Set, so a tick from an earlier showing never reaches
        // IsCheck.
        dynamic_Check.value = false;
        dynamic_CostType.spriteName = costType;
    }

    public bool IsCheck()
    {
        return dynamic_Check.value;
    }
}

/*
 * Holds Inspector-assigned references to the cost, buy-text, description, checkbox and cost-type
 * widgets of a buy-tank prompt.
 */
using UnityEngine;

/// <summary>
/// 购买坦克提示框
/// </summary>
public class TankOperateBinding : BindingParams
{
    [SerializeField]
    private UILableSprite Cost;

    [SerializeField]
    private UILabel BuyText;

    [SerializeField]
    private UILabel Description;

    [SerializeField]
    private UIToggle Check;

    [SerializeField]
    private UISprite CostType;
}

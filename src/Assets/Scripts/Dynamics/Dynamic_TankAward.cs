/*
 * Shows a tank reward: TankAwardBinding holds the serialized widget references, and
 * TankAwardLogic's Set takes the icon from the tank type and the name from its blueprint config,
 * then clears the English name. Given null, it leaves every widget unchanged.
 */
using UnityEngine;
using game_common.net_msg;



public class TankAwardBinding : BindingParams
{
    [SerializeField]
    private UISprite Icon;

    [SerializeField]
    private UILabel Name;

    [SerializeField]
    private UILabel EnName;
}

public class TankAwardLogic : DynamicComponent
{
    private UISprite dynamic_Icon;

    private UILabel dynamic_Name;

    private UILabel dynamic_EnName;
	
    /// <summary>
    /// 设置坦克
    /// </summary>
    /// <param name="tank">坦克</param>
    public void Set(TankData tank)
    {
        if (tank != null)
        {
            BlueprintTankBaseInfo config = BlueprintTankBaseInfo.ReadConfigItem(tank.type);
            dynamic_Icon.spriteName = "Icon/Tank_" + tank.type;
            dynamic_Name.text = config.Name;
			dynamic_EnName.text = string.Empty;
        }
    }
}

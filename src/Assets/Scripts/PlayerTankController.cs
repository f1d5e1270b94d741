/// <summary>
/// 主角的坦克控制 (OnFireClick 从主角身上取), 拾取掉落物时通知 buff 界面
/// </summary>
public class PlayerTankController : TankController
{
    public delegate void PickupDropItem(uint item);
    public static event PickupDropItem OnMainPlayerPickupDropItem;
}

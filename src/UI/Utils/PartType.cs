/// <summary>
/// 选中物品的类别 (Notice.OnSelectTank)
/// </summary>
public enum PartType
{
	None,
	Tank,
	Part,
	Coat,
	Sign,
}

/// <summary>
/// 坦克部件: 炮管(伤害) 装甲(血量) 引擎(速度) 炮塔(装填), 与 PropertyItem.PropertyType 顺序一致
/// </summary>
public enum TankPartType
{
	None = 0,
	PaoGuan = 1,
	ZhuangJia = 2,
	YingQin = 3,
	PaoTa = 4,
	All,
}

/// <summary>
/// 小地图上的标记种类: 背景, 方向, 旗帜(据点), 坦克
/// </summary>
public enum MiniMapItemType
{
    Backgroud,
    Direction,
    Flag,
    Tank,
}

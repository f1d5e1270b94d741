/// <summary>
/// 战斗类型, 与服务器的 battletype 一致 (DungeonManager.SetBattleType): 1 混战 (新手教程也发 1), 2 团队
/// </summary>
public enum BattleType
{
    NONE = 0,
    MELEE = 1,
    TEAM = 2,
}

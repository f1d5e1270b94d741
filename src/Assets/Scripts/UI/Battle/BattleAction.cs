/// <summary>
/// 战斗选择: 作为 MsgRequestEnterDungeon.battletype 发送, 与 BattleType 的值一致
/// </summary>
public enum BattleAction
{
    Melee = (int)BattleType.MELEE,
    Team = (int)BattleType.TEAM,
}

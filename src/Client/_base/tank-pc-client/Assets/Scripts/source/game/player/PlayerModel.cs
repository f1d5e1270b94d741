/// <summary>
/// 坦克的模型数据 (PlayerController.model), 目前没有字段
/// </summary>
public class PlayerModel
{
}

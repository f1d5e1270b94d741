using UnityEngine;

/// <summary>
/// Inspector references for a rank row. Each field name matches a dynamic_ field in
/// HegemonyRankItemDynamic without the prefix.
/// </summary>
public class HegemonyRankItemBinding : BindingParams
{
    /// <summary>
    /// 排名图标
    /// </summary>
    [SerializeField]
    private UISprite RankIcon;

    /// <summary>
    /// 排名文字
    /// </summary>
    [SerializeField]
    private UILabel RankText;

    /// <summary>
    /// 等级
    /// </summary>
    [SerializeField]
    private UISprite Level;

    /// <summary>
    /// 玩家名字
    /// </summary>
    [SerializeField]
    private UILabel Name;

    /// <summary>
    /// 胜利
    /// </summary>
    [SerializeField]
    private UILabel Victory;

    /// <summary>
    /// 毁灭数
    /// </summary>
    [SerializeField]
    private UILabel DestroyTimes;

    /// <summary>
    /// 积分
    /// </summary>
    [SerializeField]
    private UILabel Score;

    /// <summary>
    /// Pairs with dynamic_ClickObje, which receives the row click handler.
    /// </summary>
    [SerializeField]
    private GameObject ClickObje;
}

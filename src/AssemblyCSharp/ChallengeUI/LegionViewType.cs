// 军团界面的子界面
public enum LegionViewType
{
    /// <summary>
    /// NONE comes first, so it is the default value 0.
    /// </summary>
    NONE,
    OperatorView,
    CreatorView,
    SearcheView,
    GuildView
}

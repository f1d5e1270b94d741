/// <summary>
/// 战斗界面控件可以摆放的屏幕区域
/// </summary>
public enum ScreenArea
{
    /// <summary>
    /// FullScreen is first, so it is the default value 0.
    /// </summary>
    FullScreen,
    Left,
    Right,
    Top,
    Bottom,
    TopLeft,
    TopRight,
    BottomLeft,
    BottomRight,
}

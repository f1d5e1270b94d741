/// <summary>
/// 列表的滚动区域: 拖拽结束时通知 onDragFinished
/// </summary>
public class CustomScrollView : UIScrollView
{
    public delegate void OnDragNotification();

    public OnDragNotification onDragFinished;

    /// <summary>
    /// The null check lets a drag end with no listener attached pass without an exception.
    /// </summary>
    void OnDragEnd()
    {
        if (onDragFinished != null)
        {
            onDragFinished();
        }
    }
}

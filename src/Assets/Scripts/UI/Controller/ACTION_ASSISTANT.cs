/// <summary>
/// SDK 助手状态 (LoginAdapter.RequestSetAssistantState, 以 int 传给 Android)
/// </summary>
public enum ACTION_ASSISTANT
{
    DESTROY,
    PAUSEU,
    RESUME,
}

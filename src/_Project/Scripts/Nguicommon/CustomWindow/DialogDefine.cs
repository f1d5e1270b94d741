// 对话框的状态、淡入淡出方式、提示位置、层和回调
public enum DialogState
{
    Ok,
    Cancel,
}

public enum DialogFadeType
{
    None,
    FromCenter,
    FromLeft,
    FromRight,
    FromUp,
    FromDown,
    ToUp,
}

public enum AlertType
{
    CENTER,
    TOP,
    BUTTOM,
    TOPLEFT,
    TOPRIGHT,
    BUTTOMLEFT,
    BUTTOMRIGHT,
}

public enum Layer
{
    /// <summary>
    /// The value is GameUtil.LAYER_UI, so casting Layer.UI to int gives that layer number.
    /// </summary>
    UI = GameUtil.LAYER_UI,
}

public delegate void DialogCallbackFun(DialogState state);

/// <summary>
/// Reports the check flag alongside the Ok or Cancel choice.
/// </summary>
public delegate void DialogCheckCallbackFun(DialogState state, bool check);

public delegate void DialogDestroyCallbackFunc(DIALOG_INFO info);

using UnityEngine;

/// <summary>
/// CommonUI/ToolTip 上的引用, 由 BagpackTooltip 和 SkillTooltip 绑定
/// </summary>
public class TooltipBindingParams : BindingParams
{
    [SerializeField]
    private UISprite Icon;
    [SerializeField]
    private UILabel Name;
    [SerializeField]
    private UILabel Description1;
    [SerializeField]
    private UILabel Description2;
}

using UnityEngine;


/// <summary>
/// 在游戏的UI控制器基类下执行的玩法是，先UI手动在场景中测量静态高宽属性，
/// 然后再运行状态下根据当前设备分辨率动态等比缩放，来达到设备自适应的
/// </summary>
public class BaseUIControl : MonoBehaviour
{
    /// <summary>
    /// Virtual so subclasses can add their own setup and call the base.
    /// </summary>
    protected virtual void Awake()
    { }
}

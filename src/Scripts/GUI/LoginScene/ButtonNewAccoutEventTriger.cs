/*
 * Relays clicks through the inherited onClick delegate, passing this GameObject, and skips the
 * call when no handler is set. The first instance to run Awake or OnEnable becomes the static
 * mInstance, and Awake keeps it across scene loads. Get returns that object's UIEventHandler,
 * adding one if absent, and needs mInstance assigned beforehand.
 */
using UnityEngine;

public class ButtonNewAccoutEventTriger : UIEventHandler
{
    private static UIEventHandler mInstance;

    /// <summary> 
    /// 处理UI控件被点击事件 
    /// </summary> 
    private void OnClick()
    {
        if (onClick != null)
            onClick(gameObject);
    }

    /// <summary> 
    /// 按钮事件处理类初始化，返回控制器实例 
    /// </summary> 
    /// <returns>控制器实例
    /// </returns>
    public static UIEventHandler Get()
    {
        UIEventHandler ins = mInstance.GetComponent<UIEventHandler>();
        if (ins == null)
            ins = mInstance.gameObject.AddComponent<UIEventHandler>();
        return ins;
    }

    /// <summary> 
    /// 单例 
    /// </summary> 
    private void Awake()
    {
        if (mInstance == null)
        {
            mInstance = this;
            DontDestroyOnLoad(gameObject);
        }
    }

    /// <summary> 
    /// 单例 
    /// </summary> 
    private void OnEnable() 
    {
        if (mInstance == null)
        {
            mInstance = this;
        }
    }
}

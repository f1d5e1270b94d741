/*
 * Forwards NGUI click messages on its GameObject to the onClick delegate. It keeps the first
 * awakened instance as a static instance that survives scene loads, for subscribers to reach.
 */
using UnityEngine;


public class TemplateEventTriger : UIEventHandler {
    private static UIEventHandler mInstance ;

    private void OnClick()
    {
        if (onClick != null)
        {
            onClick(gameObject);
        }
    }

    /// <summary>
    /// 获得UI事件标准单例
    /// </summary>
    /// <returns></returns>
    public static UIEventHandler Get()
    {
        // Needs mInstance to have been set by Awake or OnEnable; since this class derives from
        // UIEventHandler, the lookup normally finds the instance itself.
        UIEventHandler ins = mInstance.GetComponent<UIEventHandler>();
        if (ins == null)
        {
            ins = mInstance.gameObject.AddComponent<UIEventHandler>();
        }
        return ins;
    }

   void Awake()
    {
        if (mInstance == null)
        {
            mInstance = this;
            DontDestroyOnLoad( gameObject );
        }
   }

   void OnEnable()
   {
       if (mInstance == null)
       {
           mInstance = this;
       }
   }


}

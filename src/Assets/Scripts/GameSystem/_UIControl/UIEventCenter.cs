/*
 * Singleton that, on Start, subscribes its OnTrigger logger to the onClick delegate of
 * TemplateEventTriger's instance. Clicks forwarded there then print the clicked object's name.
 */
using UnityEngine;

public class UIEventCenter : MonoBehaviour {
    private static UIEventCenter mInstance;

    public static bool isActive
    {
        get
        {
            return (mInstance != null);
        }
    }

    /** 得到本类实例  
     */
    public static UIEventCenter instance
    {
        get
        {
            // Lazy lookup: a scene search first, then a new host object that survives scene loads.
            if (mInstance == null) 
            {
                mInstance = FindObjectOfType(typeof(UIEventCenter)) as UIEventCenter;
                if (mInstance == null)
                {
                    GameObject _goInstance = new GameObject("UIEventCenter");

                    DontDestroyOnLoad(_goInstance);
                    mInstance = _goInstance.AddComponent<UIEventCenter>();
                }
            }

            return mInstance;
        }
    }



    void Awake()
    {
        if (mInstance == null)
        {
            mInstance = this; 
            DontDestroyOnLoad(gameObject);

        }
        else
        {
            // Extra copies remove only this component; their GameObject stays.
            Destroy(this);
        }
    }

    void OnEnable()
    {
        if (mInstance == null)
        {
            mInstance = this;
        }
    }

	// Use this for initialization
	void Start () 
    {
        // Needs TemplateEventTriger to have run Awake or OnEnable before this Start, so that Get
        // has an instance to return.
        ListenEvent();
	}
	
    /// <summary>
    /// 监听UI事件
    /// </summary>
    void ListenEvent()
    {
        //你场景中的物体,别忘了有碰撞体
        TemplateEventTriger.Get().onClick += OnTrigger;
    }

    void OnTrigger(GameObject go)
    {
        // Logs the name of the object passed to onClick.
        Debug.Log("On Press GameObject " + go.name);
    }

}

/*
 * Runs a server-wide notice ticker as a scene-persistent singleton. Notice shows text in one
 * shared NoticeItem and queues any text that arrives while it is playing. Each finished scroll
 * either plays the next queued text or closes the item.
 */
using UnityEngine;

/// <summary>
/// 全服通知
/// </summary>
public class OverallNoticeControl : MonoBehaviour
{
    private static OverallNoticeControl mInstance;
    public static OverallNoticeControl instance
    {
        get
        {
            // Looks for an instance in the scene first, and creates a persistent object only when
            // none exists.
            if (mInstance == null)
            {
                mInstance = FindObjectOfType<OverallNoticeControl>();
            }
            //Create
            if (mInstance == null)
            {
                GameObject go = new GameObject("_OverallNoticeControl");
                mInstance = go.AddComponent<OverallNoticeControl>();
                DontDestroyOnLoad(go);
            }
            return mInstance;
        }
    }

    [SerializeField] GameObject Parent;

    BetterList<string> mCacheNotice = new BetterList<string>();


    void Awake()
    {
        if (mInstance == null)
        {
            mInstance = this;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            // A second instance removes only this component, not its game object.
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

    NoticeItem mNotice;

    public void Notice(string content)
    {
        // The parent is the object tagged Popup; when none is found, the text is dropped rather
        // than queued.
        if (Parent == null)
        {
            Parent = GameObject.FindGameObjectWithTag("Popup");
        }
        if (Parent != null)
        {
            // A single NoticeItem is created from the prefab and reused for every notice.
            if(mNotice == null)
            {
                GameObject go= NGUITools.AddChild(Parent,PrefabPool.instance.GetPrefabByKeyName("CommonUI/NoticeOverall"));
                mNotice = go.GetComponent<NoticeItem>();
            }
            if(mNotice.IsPlaying)
            {
                mCacheNotice.Add(content);
            }
            else
            {
                mNotice.cacheTransfer.localPosition = new Vector3(0, 175, 0);
                NGUITools.SetActive(mNotice.cacheGameObject, true);
                mNotice.SetAndPlay(content, new EventDelegate(OnTweenFinish));
            }
        }
    }

    void OnTweenFinish()
    {
        if (mNotice != null)
        {
            if (mCacheNotice.size == 0)//为0关闭
            {
                mNotice.Close();
            }
            else
            {
                // The queue is first-in first-out. The next text goes through Set, which restarts
                // the tween without playing the animation that SetAndPlay uses.
                string notice = mCacheNotice[0];
                mCacheNotice.RemoveAt(0);
                mNotice.Set(notice, new EventDelegate(OnTweenFinish));
            }
        }
    }

}

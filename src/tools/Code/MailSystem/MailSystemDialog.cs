/*
 * Mail list dialog that keeps one pooled MailContentItem per mail under mParent. Set grows or
 * shrinks the rows through ProtypePool to match the message's mail count, refills each row in
 * order and repositions the UITable. Dispose resets each row's tween but keeps the rows.
 */
using UnityEngine;
using game_common.net_msg;

public class MailSystemDialog : MonoBehaviour
{
    [SerializeField]
    GameObject mParent;
    UITable AwardTable;
    BetterList<MailContentItem> mMailContents;
    [HideInInspector]
    public GameObject cacheGameObject;
    void Awake()
    {
        // Init also runs from Set when the list is missing, in case Set is called before Awake.
        Init();
    }

    void Init()
    {
        cacheGameObject = gameObject;
        mMailContents = new BetterList<MailContentItem>();
        AwardTable = mParent.GetComponent<UITable>();
    }
    public void Set(MsgMailInfo mailInfo)
    {
        if (mMailContents == null)
        {
            Init();
        }
        int max = mailInfo.mail.Count;
        int contentCount = mMailContents.size;
        if (contentCount != max)
        {
            if (contentCount < max)
            {
                // For example, 2 rows and 5 mails spawns 3 new rows, each placed under mParent
                // with unit scale, zero position and no rotation.
                int add = max - contentCount;
                for (int i = 0; i < add; i++)
                {
                    GameObject item = ProtypePool.instance.SpawnObject(ProtypePool.ProtypeType.MailItem);
                    item.transform.parent = mParent.transform;
                    item.transform.localScale = Vector3.one;
                    item.transform.localPosition = Vector3.zero;
                    item.transform.localRotation = Quaternion.identity;
                    NGUITools.SetActive(item, true);
                    mMailContents.Add(item.GetComponent<MailContentItem>());
                }

            }
            else if (contentCount > max)
            {
                int subtract = contentCount - max;
                // Surplus rows are taken from the front; for example, 5 rows and 3 mails despawns
                // the first two, and the loop below refills the rest.
                for (int i = 0; i < subtract; i++)
                {
                    MailContentItem item = mMailContents[0];
                    mMailContents.Remove(item);
                    ProtypePool.instance.DespawnObject(item.gameObject, ProtypePool.ProtypeType.MailItem);
                }
            }
        }

        for (int i = 0; i < max; i++)
        {
            MailData item = mailInfo.mail[i];
            MailContentItem Contentitem = mMailContents[i];
            // Rows are numbered from 1.
            Contentitem.Set(i + 1, item);
        }
        // The table layout runs after every row has its content.
        AwardTable.Reposition();
    }

    bool bIsShowing;

    /// <summary>
    /// Only stores a flag; nothing in this class reads it.
    /// </summary>
    public bool IsShow
    {
        get { return bIsShowing; }
        set
        {
            bIsShowing = value;
        }
    }

    public void Dispose()
    {
        for (int i = 0; i < mMailContents.size; i++)
        {
            MailContentItem item = mMailContents[i];
            item.Reset();
        }
    }
}

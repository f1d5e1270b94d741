/*
 * Owns four popup dialogs, for daily sign-in, offline reward, energy purchase and mail, and holds
 * back a new one while another is visible. Each Show method first asks CacheWindowShow whether to
 * park the message in mCacheMessage under its TypeKey; if so, the method returns. Otherwise the
 * dialog is created from its prefab when needed, shown with a close callback and filled with the
 * message. The close callback hides the dialog and calls ShowCacheWindow, which replays parked
 * messages through the same Show methods. The singleton is found in the scene or created on
 * demand.
 */
using UnityEngine;
using System.Collections.Generic;
using game_common.net_msg;
using OzNet.Client;
using ProtoBuf.Net;

public class UICacheManager : MonoBehaviour {

    private static UICacheManager mInstance;

    [SerializeField]
    private ActivityPanelControl mActivityPanel;
    [SerializeField]
    private EnergyInCharge mEnergyInCharge;
    [SerializeField]
    private OffLineReward mOffLineReward;
    [SerializeField]
    private MailSystemDialog mMailSystem;

    private BetterList<MonoBehaviour> mCacheWindows;

    private Dictionary<TypeKey, Msg> mCacheMessage;

    public static UICacheManager instance
    {
        get
        {
            // An existing component is looked up before a new GameObject is created, so an
            // instance placed in the scene with its serialized dialogs is preferred.
            if (mInstance == null)
            {
                mInstance = FindObjectOfType(typeof(UICacheManager)) as UICacheManager;
            }

            if (mInstance == null)
            {
                GameObject go = new GameObject("_UICacheManager");
                mInstance = go.AddComponent<UICacheManager>();
            }
            return mInstance;
        }
    }

    void Awake()
    {
        if (mInstance == null)
        {
            // Only the first instance claims the static slot; a later one keeps running but is not
            // returned by instance.
            mInstance = this;
        }
        mCacheWindows = new BetterList<MonoBehaviour>();
        mCacheMessage = new Dictionary<TypeKey, Msg>();
        // Dialogs assigned in the inspector start hidden, and IsShow tracks their visibility from
        // then on.
        if (mActivityPanel != null) NGUITools.SetActive(mActivityPanel.gameObject, false);
        if (mEnergyInCharge != null) NGUITools.SetActive(mEnergyInCharge.gameObject, false);
        if (mOffLineReward != null) NGUITools.SetActive(mOffLineReward.gameObject, false);
        if (mMailSystem != null) NGUITools.SetActive(mMailSystem.gameObject, false);
    }

    void OnEnable()
    {
        if (mInstance == null)
        {
            mInstance = this;
        }
    }

    void OnDestroy()
    {
        mCacheMessage = null;
        mCacheWindows = null;
        mInstance = null;
    }

    // 每日签到 
    public void ShowDialyRegistration(MsgDailySign dailySign)
    {
        // While another dialog is showing, a sign-in message of the day is parked and shown after
        // that dialog closes.
        if (CacheWindowShow(dailySign))
        {
            return;
        }

        if (mActivityPanel == null)
        {
            // The panel is created only on first use and kept for reuse.
            GameObject prefab = PrefabPool.instance.GetPrefabByKeyName("CommonUI/DailySignDialog");
            GameObject go = Instantiate(prefab) as GameObject;
            mActivityPanel = go.GetComponent<ActivityPanelControl>();

        }
        // If the panel is already open, it is only refilled by Set, and no second close callback
        // is registered.
        if (!mActivityPanel.IsShow)
        {
            Dialog.ShowWindowEx(mActivityPanel.gameObject, true, true, DialogFadeType.FromCenter, delegate(DialogState state) {
                mActivityPanel.IsShow = false;
                NGUITools.SetActive(mActivityPanel.cacheGameObject, false);
                // Closing this dialog triggers the replay of any parked messages.
                ShowCacheWindow(TypeKey.MsgDailySign);
            });
            mActivityPanel.Refresh();
            mActivityPanel.IsShow = true;
        }
        mActivityPanel.Set(dailySign);
    }

    public void ShowGotAward(MsgDailySign dailysign)
    {
        // Assumes the activity panel exists; it is created only by ShowDialyRegistration or
        // assigned in the inspector.
        mActivityPanel.ShowGotAward(dailysign);
    }

    // 离线奖励
    public void ShowOffLineReward(MsgOffLineReward offLineReward)
    {
        bool value = LocalData.instance.GetBoolValue("New_Guide_Player");
        // Nothing is shown or parked unless the local flag New_Guide_Player is true.
        if (!value)
        {
            return;
        }
        if (CacheWindowShow(offLineReward))
        {
            return;
        }
        if (mOffLineReward == null)
        {
            GameObject prefab = PrefabPool.instance.GetPrefabByKeyName("CommonUI/OffLineDialog");
            GameObject go = Instantiate(prefab) as GameObject;
            mOffLineReward = go.GetComponent<OffLineReward>();
        }
        if (!mOffLineReward.IsShow)
        {
            AudioManager.instance.Play("Quest_Complete");
            Dialog.ShowWindowEx(mOffLineReward.gameObject, true, true, DialogFadeType.FromCenter, delegate(DialogState state) {
                mOffLineReward.IsShow = false;
                NGUITools.SetActive(mOffLineReward.cacheGameObject, false);
                ShowCacheWindow(TypeKey.MsgOffLineReward);
            }, true, false);
            mOffLineReward.IsShow = true;
        }
        mOffLineReward.Set(offLineReward);
    }

    // 能量购买 
    public void ShowBuyEnergy(MsgBuyEnergy buyEnergy)
    {
        if (CacheWindowShow(buyEnergy))
        {
            return;
        }
        if (mEnergyInCharge == null)
        {
            GameObject prefab = PrefabPool.instance.GetPrefabByKeyName("CommonUI/EnergyDialog");
            GameObject go = Instantiate(prefab) as GameObject;
            mEnergyInCharge = go.GetComponent<EnergyInCharge>();
        }
        if (!mEnergyInCharge.IsShow)
        {
            Dialog.ShowWindowEx(mEnergyInCharge.gameObject, true, true, DialogFadeType.FromCenter, delegate(DialogState state) {
                mEnergyInCharge.IsShow = false;
                NGUITools.SetActive(mEnergyInCharge.cacheGameObject, false);
                ShowCacheWindow(TypeKey.MsgBuyEnergy);
            });
            mEnergyInCharge.IsShow = true;
        }
        mEnergyInCharge.Set(buyEnergy);
    }

    // 邮件系统
    public void ShowMailSystem(MsgMailInfo mailInfo)
    {
        if (CacheWindowShow(mailInfo))
        {
            return;
        }
        // The mail dialog is never created on demand, so mMailSystem must be assigned in the
        // inspector.
        if (!mMailSystem.IsShow)
        {
            Dialog.ShowWindowEx(mMailSystem.gameObject, true, true, DialogFadeType.FromCenter, delegate(DialogState state) {
                // Mail content is disposed on close, before the dialog is hidden.
                mMailSystem.Dispose();
                mMailSystem.IsShow = false;
                NGUITools.SetActive(mMailSystem.cacheGameObject, false);
                ShowCacheWindow(TypeKey.MsgMailInfo);
            }, true, false);
            mMailSystem.IsShow = true;
        }
        mMailSystem.Set(mailInfo);
    }

    public void OnResponseExchangeCode(MsgExchangeCode response)
    {
        if (mActivityPanel != null && mActivityPanel.IsShow)
        {
            // A result of 1 closes the activity panel; any other result is passed to the panel to
            // handle.
            if (response.ret == 1)
            {
                Dialog.CloseWindow(mActivityPanel.gameObject);
            }
            else
            {
                mActivityPanel.OnResponseExchangeCode(response);
            }
        }
    }
    #region UI窗口状态缓存

    private bool CacheWindowShow(Msg msg)
    {
        // Nothing is parked unless at least one of the four dialogs is visible.
        if ((mMailSystem != null && mMailSystem.IsShow) || (mEnergyInCharge != null && mEnergyInCharge.IsShow) || (mOffLineReward != null && mOffLineReward.IsShow) || (mActivityPanel != null && mActivityPanel.IsShow))
        {
            MsgDailySign dailySign = msg as MsgDailySign;
            // A sign-in message is parked only when today is 1, its own panel is not the one
            // showing and no sign-in message is already waiting. In every other case the method
            // returns false, and the caller shows or refreshes the dialog at once.
            if (dailySign != null && (mActivityPanel == null || !mActivityPanel.IsShow) && dailySign.today == 1 && !mCacheMessage.ContainsKey(TypeKey.MsgDailySign))
            {
                mCacheMessage.Add(TypeKey.MsgDailySign, dailySign);
                return true;
            }
            MsgOffLineReward offLineReward = msg as MsgOffLineReward;
            if (offLineReward != null && (mOffLineReward == null || !mOffLineReward.IsShow) && !mCacheMessage.ContainsKey(TypeKey.MsgOffLineReward))
            {
                mCacheMessage.Add(TypeKey.MsgOffLineReward, offLineReward);
                return true;
            }
            MsgBuyEnergy buyEnergy = msg as MsgBuyEnergy;
            if (buyEnergy != null && (mEnergyInCharge == null || !mEnergyInCharge.IsShow) && !mCacheMessage.ContainsKey(TypeKey.MsgBuyEnergy))
            {
                mCacheMessage.Add(TypeKey.MsgBuyEnergy, buyEnergy);
                return true;
            }
            MsgMailInfo mailInfo = msg as MsgMailInfo;
            // Each type holds at most one parked message; when its slot is taken, the new message
            // is not stored and goes straight to its dialog.
            if (mailInfo != null && (mMailSystem == null || !mMailSystem.IsShow) && !mCacheMessage.ContainsKey(TypeKey.MsgMailInfo))
            {
                mCacheMessage.Add(TypeKey.MsgMailInfo, mailInfo);
                return true;
            }
        }
        return false;
    }

    private void ShowCacheWindow(TypeKey type)
    {
        // The closing dialog's own entry is dropped first, so it is not replayed onto itself.
        if (mCacheMessage.ContainsKey(type))
        {
            mCacheMessage.Remove(type);
        }

        if (mCacheMessage.Count > 0)
        {
            // Parked messages are replayed in a fixed order: sign-in, offline reward, energy, then
            // mail.
            if (mCacheMessage.ContainsKey(TypeKey.MsgDailySign))
            {
                MsgDailySign dailySign = mCacheMessage[TypeKey.MsgDailySign] as MsgDailySign;
                if (dailySign != null)
                {
                    ShowDialyRegistration(dailySign);
                }
                // The entry is removed after the replay call, so during that call the key still
                // exists, CacheWindowShow cannot park that type again and the dialog is shown
                // directly.
                mCacheMessage.Remove(TypeKey.MsgDailySign);
            }
            if (mCacheMessage.ContainsKey(TypeKey.MsgOffLineReward))
            {
                MsgOffLineReward offLineReward = mCacheMessage[TypeKey.MsgOffLineReward] as MsgOffLineReward;
                if (offLineReward != null)
                {
                    ShowOffLineReward(offLineReward);
                }
                mCacheMessage.Remove(TypeKey.MsgOffLineReward);
            }
            if (mCacheMessage.ContainsKey(TypeKey.MsgBuyEnergy))
            {
                MsgBuyEnergy buyEnergy = mCacheMessage[TypeKey.MsgBuyEnergy] as MsgBuyEnergy;
                if (buyEnergy != null)
                {
                    ShowBuyEnergy(buyEnergy);
                }
                mCacheMessage.Remove(TypeKey.MsgBuyEnergy);
            }
            if (mCacheMessage.ContainsKey(TypeKey.MsgMailInfo))
            {
                MsgMailInfo mailInfo = mCacheMessage[TypeKey.MsgMailInfo] as MsgMailInfo;
                if (mailInfo != null)
                {
                    // The mail entry is not removed here; it is cleared when the mail dialog's
                    // close callback calls this method with MsgMailInfo.
                    ShowMailSystem(mailInfo);
                }
            }
        }
    }

    #endregion UI窗口状态缓存
}

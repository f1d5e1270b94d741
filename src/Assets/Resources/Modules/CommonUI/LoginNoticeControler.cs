/*
 * Shows a login notice window with text content and a remember toggle, keeping one persistent
 * instance. The instance getter finds an existing component or creates a DontDestroyOnLoad
 * GameObject to hold one. When the notice dialog closes with the toggle on, the notice id is
 * appended to a comma-separated list stored in LocalData under "Login_Notice_Tip".
 */
using UnityEngine;

public class LoginNoticeControler : MonoBehaviour 
{
    /// <summary>
    /// Cleared in OnDestroy, so isActive turns false once the instance is gone.
    /// </summary>
    private static LoginNoticeControler mInstance;
    private UITextList TextList;
    private UIToggle Remember;
    private GameObject mWindow;
    private uint iNoteId;
    public static bool isActive
    {
        get
        {
            return mInstance != null;
        }
    }

    public static LoginNoticeControler instance
    {
        get
        {
            if (mInstance == null)
            {
                mInstance = GameObject.FindObjectOfType(typeof(LoginNoticeControler)) as LoginNoticeControler;

                if (mInstance == null)
                {
                    GameObject go = new GameObject("_LoginNoticeControler");
                    DontDestroyOnLoad(go);
                    mInstance = go.AddComponent<LoginNoticeControler>();
                }
            }
            return mInstance;
        }
    }

   

    private void Awake()
    {
        if (mInstance == null)
        {
            mInstance = this;
            DontDestroyOnLoad(gameObject);
        }   
        else
        {
            // Destroy(this) removes only the duplicate component, not its GameObject.
            Destroy(this);
        }
    }

    void OnDestroy()
    {
        if (mInstance == this)
            mInstance = null;
    }

    /// <summary>
    /// Fills an empty slot, for example when a component is enabled after the previous instance was
    /// destroyed. Unlike Awake, it does not call DontDestroyOnLoad.
    /// </summary>
    void OnEnable()
    {
        if (mInstance == null)
        {
            mInstance = this;
        }
    }

    public void Show(string content,uint id)
    {
        // The window is instantiated once and reused. Each call clears the earlier text before
        // adding the new content.
        if (mWindow == null)
            mWindow = Instantiate(PrefabPool.instance.GetPrefabByKeyName("CommonUI/LoginNotice")) as GameObject;
        if (mWindow != null)
        {
            TextList = mWindow.GetComponentInChildren<UITextList>();
            TextList.Clear();
            Remember = mWindow.GetComponentInChildren<UIToggle>();
            TextList.Add(content);
            // The close callback reads the id from this field, so calling Show again before the
            // dialog closes changes which id gets saved.
            iNoteId = id;
            Dialog.ShowWindow(mWindow, true, true, DialogFadeType.FromCenter, (DialogState state) => 
            {
                if (Remember.value)
                {
                    string strTipStrings = LocalData.instance.GetStringValue("Login_Notice_Tip");
                    if (!string.IsNullOrEmpty(strTipStrings))
                        strTipStrings += ",";
                    string strTipStringsAdd = strTipStrings + iNoteId;
                    LocalData.instance.SetStringValue("Login_Notice_Tip", strTipStringsAdd);
                }
            }, false, false, null);
        }
    }
}

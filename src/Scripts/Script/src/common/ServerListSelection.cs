/*
 * Fills the UIPopupList on this GameObject with ServerListController's server names and passes
 * each selection back as the controller's current server.
 */
using UnityEngine;

[RequireComponent(typeof(UIPopupList))]
public class ServerListSelection : MonoBehaviour
{
    UIPopupList mList;

    /// <summary>
	/// Cache the component and set the value.
	/// </summary>

	void Start () 
    {
        mList = GetComponent<UIPopupList>();
        // The popup is rebuilt only when the controller has names, and null names are skipped.
        if (ServerListController.instance != null && ServerListController.instance.serverList != null && ServerListController.instance.serverList.Length > 0)
        {
            mList.items.Clear();
            for (int i = 0, imax = ServerListController.instance.serverList.Length; i < imax; ++i)
            {
                string s = ServerListController.instance.serverList[i];
                if(s!=null)
                    mList.items.Add(s);
            }
            mList.value = ServerListController.instance.currentServer;
        }
        EventDelegate.Add(mList.onChange, OnChange);
        // The handler is registered before the saved name is applied, so if setting the value
        // raises onChange, that name reaches the controller. The fallback name is used when no
        // server has been saved.
        string serverString = PlayerPrefs.GetString("Server", "ceshifu");
        mList.value = serverString;
	}

    void OnChange()
    {
        if (ServerListController.instance != null)
        {
            // Setting currentServer loads that server's settings and, when it matches, saves it to
            // PlayerPrefs.
            ServerListController.instance.currentServer = UIPopupList.current.value;
        }
    }
}

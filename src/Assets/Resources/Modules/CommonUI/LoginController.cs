/*
 * Runs the login screen. StartLogin initializes the managers and starts platform authorization.
 * The authorization callback connects to the area server, and a successful reply shows the enter
 * panel and builds the login container from a prefab. Account names are remembered per area in
 * PlayerPrefs and fed to a popup list and the name input. The login, new-account and enter-game
 * actions each store the chosen area's IP and port in PlayerData, connect through GameSceneManager
 * and set the scene state to LOGIN. The component also ticks GameSceneManager every frame and
 * forwards pause and quit to LoginAdapter.
 */
using UnityEngine;
using OzNet.Client;
using game_common.net_msg;
using System.Linq;


public class LoginController : MonoBehaviour
{
    [SerializeField]
    UIInput mNameInput;
    /// <summary>
    /// Holds the account last passed to WriteCacheData or accepted by OnRequestLogin.
    /// </summary>
    private string mAccountName;
    /// <summary>
    /// PlayerPrefs key prefixes. Each one is followed by "_" and the selected area's name, so every
    /// area keeps its own account list, count and default name.
    /// </summary>
    private string accountNum = "AccountNum";
    private string accountOptions = "AccountOptions";
    private string defaultName = "DeafaultName";

    PlayerData playerData;
    private MsgResponseSelectLine mRespSelectLine;

    /// <summary>
    /// Stays null until LayoutLogin runs. ShowEnter uses this to choose between building the
    /// container and only reloading the cached names.
    /// </summary>
    private UIPopupList AccountListUi;
    private UIPopupList ServerListUi;
    [SerializeField]
    UILabel mVersionText;
    [SerializeField]
    EffectController mLightEffect;
    
    private StartController mStartRoot;
    public AreaListController mAreaList;
    public EnterController mEnter;

    void Awake()
    {   
        playerData = PlayerData.instance;
        
        mStartRoot = GetComponent<StartController>();
    }



    void Start()
    {
        mAreaList.gameObject.SetActive(false);
        mEnter.gameObject.SetActive(false);
    }

    void OnDestroy()
    {
        // Removes the handler that InitLoginPanel added, so a late login result does not reach a
        // destroyed component.
        LoginAdapter.OnLoginCallback -= OnLoginAndroidCallback;
    }




    #region Login

    /// <summary>
    /// 进入登陆操作
    /// </summary>
    void InitLoginPanel()
    {
        // A duration of float.MaxValue keeps the waiting dialog up until OnLoginAndroidCallback
        // closes it.
        Dialog.ShowWaiting(string.Empty, float.MaxValue);
        mEnter.Hide();
        // Subscribes before InitAndroidAuthorize, so a result raised during that call is not
        // missed.
        LoginAdapter.OnLoginCallback += OnLoginAndroidCallback;
        LoginAdapter.instance.InitAndroidAuthorize();
    }

    void OnLoadConfigFinish()
    {
        ConfigManager.instance.OnInit();
    }

    /// <summary>
    /// 布局登陆界面
    /// </summary>
    void LayoutLogin()
    {
        UIRoot root = GameObject.FindObjectOfType<UIRoot>();
        if (root != null)
        {
            // The container is parented under the first UIRoot found. Its popup lists are then
            // told apart by GameObject name.
            GameObject loginRoot = NGUITools.AddChild(root.gameObject, PrefabPool.instance.GetPrefabByKeyName("CommonUI/LoginContainer"));

            mNameInput = loginRoot.GetComponentInChildren<UIInput>();
            UIPopupList[] all = loginRoot.GetComponentsInChildren<UIPopupList>();
            foreach (UIPopupList list in all)
            {
                if (list.name == "AccountList")
                    AccountListUi = list;
                else if (list.name == "ServerList")
                {
                    ServerListUi = list;
                    // Only the server list gets a change handler, and it rereads the cached
                    // accounts for the newly selected area.
                    EventDelegate.Add(list.onChange, OnServerChange);
                }
            }

        }

        LoginButtonEventTriger.Get().onClick+=OnRequestLogin;
        ButtonNewAccoutEventTriger.Get().onClick+=OnBtnCreateNew;
         
        // Relies on the loop above having found a popup named "AccountList".
        EventDelegate.Add(AccountListUi.onChange, OnSelectAccount);
        ReadCacheData();
    }

    #region CacheData
    /// <summary>
    /// 读取缓存账号数据
    /// </summary>
    void ReadCacheData()
    {
        // The keys are built from selectedAreaInfo.name, so an area must be selected before this
        // runs.
        string StrareaName=GameSceneManager.instance.selectedAreaInfo.name;
        if (AccountListUi != null)
        {
            int count = PlayerPrefs.GetInt(accountNum+"_"+ StrareaName, 0);
            string accountName = string.Empty; 
            AccountListUi.items.Clear();
            // Example: a stored count of 2 loads the keys ending in "_0" and "_1". The popup value
            // ends on the last name loaded, or on the empty string when the count is 0.
            for (int i = 0; i < count; i++)
            {
                accountName = PlayerPrefs.GetString(accountOptions + "_" + StrareaName + "_" + i, string.Empty); 
                AccountListUi.items.Insert(i, accountName);
            }
            AccountListUi.value = accountName;
        }

        string defaultAccountName=string.Empty;
        // Uses the name saved by WriteCacheData if there is one. Otherwise it builds "user1" to
        // "user999", because the upper bound of the integer Random.Range is exclusive.
        defaultAccountName = PlayerPrefs.GetString(defaultName + "_" + StrareaName, defaultAccountName);
        if (!string.IsNullOrEmpty(defaultAccountName))
        {
            mNameInput.label.text = defaultAccountName;
        }
        else
        {
            mNameInput.label.text = "user"+Random.Range(1, 1000);
        }
    }

    /// <summary>
    /// 写入账号缓存数据
    /// </summary>
    /// <param name="account"></param>
    public void WriteCacheData(string account)
    {
        mAccountName = account;
        string StrareaName=GameSceneManager.instance.selectedAreaInfo.name;

        // The default name is overwritten on every call, even when the account is already listed.
        PlayerPrefs.SetString(defaultName+"_"+StrareaName, mAccountName);

        int nameNum = PlayerPrefs.GetInt(accountNum+"_"+StrareaName, 0);
        int allNameNum = AccountListUi.items.Count;
        bool isExist = false;
        // Looks for duplicates in the popup items, which ReadCacheData loaded from this area's
        // PlayerPrefs entries.
        for (int i = 0; i < allNameNum; i++)
        {
            if (AccountListUi.items[i] == mAccountName)
            {
                isExist = true;
            }
        }

        // Example: with a count of 2, a new name "bob" is stored under the key ending "_2" and the
        // count becomes 3. A name already listed leaves the list and the count unchanged.
        if (!isExist)
        {
             AccountListUi.items.Add(mAccountName);
             PlayerPrefs.SetString(accountOptions + "_" + StrareaName + "_" + nameNum, mAccountName);
            
            PlayerPrefs.SetInt(accountNum+"_"+StrareaName, nameNum+1);
        }
        AccountListUi.value = mAccountName;

        // Writes the PlayerPrefs changes to disk now, so they are not lost if the app exits before
        // the next save.
        PlayerPrefs.Save();
    }
    #endregion
    #endregion
    

    #region layout
    public void StartLogin()
    {
        DungeonManager.instance.Init();
        GameSceneManager.instance.OnInit();
        ConfigManager.instance.OnInit();

        mVersionText.text = StringUtil.VERSION + string.Join(".", 1006.ToString().ToCharArray().Select(c => c.ToString()).ToArray());

        PlayerData.instance.dungeonInfo.Reset();

        GameSceneManager.instance.SceneState = GameSceneManager.GameState.WELCOME;
        
        // Runs last, after the managers are initialized and the state is WELCOME, because the
        // authorization callback goes on to connect.
        InitLoginPanel();
    }
    
    public void ShowAreaList()
    {
        mEnter.Hide();
        mAreaList.Show();
        // Passes ShowEnter as the callback, so leaving the area list brings the enter panel back.
        mAreaList.SetShowEnterCallback(ShowEnter);
    }

    public void ShowEnter()
    {
        mEnter.Show();
        mAreaList.Hide();
        // The first call builds the login container. Later calls only reload the cached names, so
        // a second container is not added.
        if (AccountListUi != null) ReadCacheData(); else LayoutLogin();
    }

    public void ClickLogoHandler()
    {
        if (mLightEffect == null) return;
        bool active = mLightEffect.gameObject.activeSelf;
        mLightEffect.gameObject.SetActive(!active);
    }

    public void EnterGameHandler()
    {
        if (GameSceneManager.instance.selectedAreaInfo == null)
        {
            Dialog.ShowMessage(StringUtil.SELECTED_AREA_EMPTY, "提示",null,"确定","取消");
            return;
        }
        mEnter.Hide();
        ClientAreaInfo csInfo = GameSceneManager.instance.selectedAreaInfo;

        // Saves the chosen area id before connecting.
        PlayerPrefs.SetInt(LocalData.LAST_AREA_ID, (int)csInfo.areaid);

        string ip = csInfo.ip;
        int port = (int)csInfo.port;

        playerData.loginServerIP = new PlayerData.IPInfo { IP = ip, Port = port };

        GameSceneManager.instance.OnConnectLoginInScene(ip, port);

        GameUtil.Log("Selecr Server Id:" + GameUtil.SERVER_ID);
        LoginAdapter.instance.RequestSetServerId(GameUtil.SERVER_ID);

        GameSceneManager.instance.SceneState = GameSceneManager.GameState.LOGIN;
        return;
    }

    void RequestAreaInfo()
    {
        Dialog.ShowWaiting(string.Empty, float.MaxValue);
        // Address and port of the area server. UpdateAreaInfo receives the connection result.
        string ip = "203.0.113.10";
        int port = 10000;
        GameSceneManager.instance.ConnectAreaServer(ip, port, UpdateAreaInfo);
    }

    void UpdateAreaInfo(bool result, uint areaCount)
    {
        Dialog.CloseWaiting();
        if(result)
            mEnter.Show();
        else {
            // The callback ignores the dialog state, so closing the failure dialog with either
            // button starts another attempt.
            Dialog.ShowMessage(StringUtil.CONNECT_SERVER_FAIL, StringUtil.TITLE, (DialogState state) => { RequestAreaInfo(); }, "确定", "取消");
        }
        // The login container is built only after a successful connection and with an area
        // selected.
        if (result && GameSceneManager.instance.selectedAreaInfo != null) LayoutLogin();
    }


    public void OnBtnCreateNew(GameObject go)
    {
        // Produces four-digit names from 1000 to 9999, which do not overlap the 1 to 999 range
        // that ReadCacheData uses. It then logs in through the same path as the login button.
        mNameInput.label.text = "user"+Random.Range(1000, 10000);
        OnRequestLogin(go);
        GameUtil.Log("new account");
    }



    public void OnRequestLogin(GameObject go)
    {
        string defaultName = "user" + Random.Range(1, 1000);
        string name = defaultName;
        name = mNameInput.label.text;
        
        // An empty name shows an alert and a short waiting dialog, and nothing is cached or
        // connected.
        if(string.IsNullOrEmpty(name))
        {
			Dialog.Alert("不要懒,输入账号会好点", Color.yellow, AlertType.CENTER, DialogFadeType.ToUp, 3);
            Dialog.ShowWaiting("不要懒,输入账号会好点", 3.1415927f);
            return;
        }
        
        ClientAreaInfo csInfo = GameSceneManager.instance.selectedAreaInfo;

        // With no area selected, the method returns with no message, after the name check and
        // before any caching.
        if (csInfo == null)
        {
            return;
        }
      
        mAccountName = name;
        // Caches the name before connecting, so it is kept even if the connection fails.
        WriteCacheData(name);

        // The account name is used as both suid and username, and the timestamp and token are left
        // empty.
        playerData.loginParam = new LoginParam { suid = mAccountName, username = mAccountName, timestamp = string.Empty, verifyToken = string.Empty };

        string ip = csInfo.ip;
        int port = (int)csInfo.port;

        playerData.loginServerIP = new PlayerData.IPInfo { IP = ip, Port = port };
        
        GameSceneManager.instance.OnConnectLoginInScene(ip, port);

        GameSceneManager.instance.SceneState = GameSceneManager.GameState.LOGIN;
    }

    void OnLoginAndroidCallback(LoginParam param)
    {
        Dialog.CloseWaiting();
        // Replaces the login parameters with those from the platform. RequestAreaInfo then shows
        // its own waiting dialog.
        playerData.loginParam = param;
        mEnter.Show();
        RequestAreaInfo();
    }

    void OnSelectAccount()
    {
        // Guards against an empty list, where the popup value would not be an account.
        if(AccountListUi.items.Count > 0)
            mNameInput.label.text=AccountListUi.value;
    }

    void OnServerChange()
    {
        ReadCacheData();
    }

    #endregion

	// Update is called once per frame
	public void Update () {
        // Advances GameSceneManager by the frame time. Unity calls Update only while this
        // component is enabled.
        GameSceneManager.instance.Update(Time.deltaTime);
	}

    private void OnApplicationQuit()
    {
        LoginAdapter.instance.RequestSetAssistantState(ACTION_ASSISTANT.DESTROY);
    }

    private void OnApplicationPause(bool pause)
    {
        // State changes are forwarded only once LoginAdapter reports it is initialized. The pause
        // is logged either way.
        if (LoginAdapter.instance.IsInitialize)
        {
            if (pause)
            {
                LoginAdapter.instance.RequestSetAssistantState(ACTION_ASSISTANT.PAUSEU);
            }
            else
            {
                LoginAdapter.instance.RequestSetAssistantState(ACTION_ASSISTANT.RESUME);
            }
        }
        GameUtil.Log("Game pause:" + pause);
    }
}

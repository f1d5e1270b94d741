/*
 * Keeps the selected server name and its settings, a string dictionary, in one persistent
 * instance. The settings come from a TextAsset under TextAssets/Login named after the server, or,
 * after SetServerAreaData, from the IP and port of the matching area in the server's area reply.
 * Set saves each resolved selection to the PlayerPrefs key "Server". Get reads a setting with
 * fallbacks.
 */
using System.Collections.Generic;
using UnityEngine;
using game_common.net_msg;



public class ServerListController : MonoBehaviour
{
    /// <summary>
    ///服务器列表配置信息
    /// </summary>
	public string[] serverList;

    ///// <summary>
    ///// 默认
    ///// </summary>
 	public string startingServer = "";

    /// <summary>
    /// 当前选中的服务器名
    /// </summary>
 	private string mServer;

    /// <summary>
    /// 当前选中服务器信息
    /// </summary>
	private Dictionary<string, string> mDictionary = new Dictionary<string, string>();

    private static ServerListController mInstance;

    // 是否使用服务器提供的分区列表
    private bool mUseServerData = false;
    private MsgResponseAreaInfo areaInfo=null;


    public static bool isActive
    {
        get
        {
            return mInstance != null;
        }
    }

    public static ServerListController instance
    {
        get
        {
            if (mInstance == null)
            {
                mInstance = FindObjectOfType(typeof(ServerListController)) as ServerListController;

                if (mInstance == null)
                {
                    GameObject go = new GameObject("_ServerListController");
                    DontDestroyOnLoad(go);
                    mInstance = go.AddComponent<ServerListController>();
                }
            }
            return mInstance;
        }
    }
    public void SetServerAreaData(MsgResponseAreaInfo info)
    {
        // From here on, currentServer looks only in areaInfo and no longer loads TextAssets.
        this.mUseServerData = true;
        this.areaInfo = info;

        this.serverList = new string[areaInfo.info.Count];
        for (int i = 0; i < areaInfo.info.Count; i++)
        {
             this.serverList[i] = this.areaInfo.info[i].name;
        }

        // Restores the saved server. If no area has that name the dictionary stays empty and the
        // first area is chosen. Example: a saved "A" with areas "B" and "C" selects "B".
        currentServer=PlayerPrefs.GetString("Server", startingServer);
        if (this.mDictionary.Count == 0 && this.serverList!=null && this.serverList.Length > 0)
            currentServer = this.serverList[0];
    }

    /// <summary>
    /// 当前选中服务器名
    /// </summary>
    public string currentServer
    {
        get { return mServer; }
        set
        {
            mServer = value;

            // Server mode: the first area with the same name supplies "IP" and "Port", and Set
            // saves the selection.
            if (mUseServerData)
            {
                Dictionary<string, string> dic = new Dictionary<string, string>();
                foreach(ClientAreaInfo info in areaInfo.info)
                {
                    if (info.name == mServer)
                    {
                        dic["IP"] = info.ip;
                        dic["Port"] = info.port.ToString();
                        Set(info.name,dic);
                        return;
                    }
                }
            }
            else if (!string.IsNullOrEmpty(value) && serverList != null)
            {
                for (int i = 0, imax = serverList.Length; i < imax; ++i)
                {
                    string s = serverList[i];
                    if (s != null && s == value)
                    {
                        // Local mode: a listed name loads the TextAsset of the same name.
                        Load(s);
                        return;
                    }
                }
            }
            // When nothing matches, the settings are cleared but mServer keeps the unmatched name
            // and it is not saved.
            mDictionary.Clear();
        }

    }

    // Use this for initialization
    void Awake()
    {
        if (mInstance == null)
        {
            mInstance = this;
            DontDestroyOnLoad(gameObject);
            // Only the first instance restores the selection. Later instances keep running but
            // leave mInstance unchanged.
            currentServer = PlayerPrefs.GetString("Server", startingServer);
            if (mDictionary.Count == 0 && serverList != null && serverList.Length > 0)
                currentServer=serverList[0];
        }
    }

    void OnEnable()
    {
        if (mInstance == null)
        {
            mInstance = this;
        }
    }

    /// <summary>
    /// 设置数据到内存
    /// </summary>
    /// <param name="serverName"></param>
    /// <param name="dictionary"></param>
    public void Set(string serverName, Dictionary<string, string> dictionary)
    {
        this.mServer = serverName;
        PlayerPrefs.SetString("Server", mServer);
        PlayerPrefs.Save();
        // Keeps a reference to the passed dictionary, not a copy.
        this.mDictionary = dictionary;
    }

    /// <summary>
    /// 加载数据到内存
    /// </summary>
    /// <param name="name"></param>
    public void Load(string name)
    {
        TextAsset txt = Resources.Load<TextAsset>( "TextAssets/Login/"+name);
        ByteReader reader = new ByteReader(txt);
        // The server name comes from the asset's own name, not from the name argument.
        Set(txt.name, reader.ReadDictionary());
    }

    public string Get(string key)
    {
        {
            string val;
            // Example: Get("IP") returns the "IP Mobile" entry if present, then the "IP" entry,
            // and otherwise the string "IP" itself.
            if (mDictionary.TryGetValue(key + " Mobile", out val)) return val;
            return mDictionary.TryGetValue(key, out val) ? val : key;
        }
    }
}

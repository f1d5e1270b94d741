/*
 * Bridges the game and an Android login and payment SDK, reached through the Unity player's
 * current activity. InitAndroidAuthorize obtains the activity and then either requests a version
 * check or goes straight to authorization. The Java side replies through OnAndroidCallback with a
 * JSON message whose Action code selects the step. Action 5 (version) leads on to authorization,
 * and action 1 delivers the login data to OnLoginCallback or to a SendMessage receiver. The
 * Request methods other than RequestIncharge do nothing until the activity has been obtained.
 */
using System;
using UnityEngine;
using MiniJSON;
using System.Collections.Generic;

public class LoginAdapter : MonoBehaviour {
    /// <summary>
    /// A lazy singleton: it reuses an adapter already in the scene, or else creates one that
    /// survives scene loads.
    /// </summary>
    public static LoginAdapter instance {
        get {
            if (mInstance == null) {
                mInstance = GameObject.FindObjectOfType<LoginAdapter>();
            }
            if (mInstance == null) {
                GameObject adapter = new GameObject("_LoginAdapter");
                GameObject.DontDestroyOnLoad(adapter);
                mInstance = adapter.AddComponent<LoginAdapter>();
            }
            return mInstance;
        }
    }

    public delegate void LoginCallback(LoginParam param);

    public static LoginCallback OnLoginCallback;

    private static LoginAdapter mInstance;

    [SerializeField]
    private bool NeedCheckUpdate;

	private AndroidJavaClass mAuthActivity;
	private AndroidJavaObject mAuthObject;
	

    void OnDestroy()
    {
        // Cleared so that the next access finds or creates a fresh adapter.
        mInstance = null;
    }

    public bool IsInitialize {
        get {
            return mAuthActivity != null && mAuthObject != null;
        }
    }

	public void InitAndroidAuthorize()
	{
		mAuthActivity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		GameUtil.Log("Authorize Activity is :" + mAuthActivity);
		mAuthObject = mAuthActivity.GetStatic<AndroidJavaObject>("currentActivity");
		GameUtil.Log("Authorize object is :" + mAuthObject);
		mAuthObject.Call("onInitAuthorize", "LoginController");
	    // With NeedCheckUpdate set, authorization waits until the action 5 version callback
	    // arrives.
	    if (NeedCheckUpdate)
	    {
            RequestUpdateVersion();
	    }
	    else {
            RequestAuthorize();
	    }

	}

	public void OnAndroidCallback(string message){

		//0表示用户切换，游戏中需要退出到登陆界面
		//1表示登陆返回十字参数
		//2表示退出游戏界面
		//3表示未支付界面退出的回调
		//4表示支付成功执行的回调
        //5表示SDK的版本号
        //6.表示用户手机的机型信息

        Dictionary<string, object> actionMessage = Json.Deserialize(message) as Dictionary<string, object>; 

		// Action is a numeric string. A message that is not a JSON object, a missing key, or a
		// non-numeric value throws, and no action runs.
		int actionCode = int.Parse(actionMessage["Action"] as string);
		if(actionCode == 1){
			// perform login action
            LoginParam loginParam = new LoginParam()
            {
                username = (string) actionMessage["username"],
                suid = (string) actionMessage["suid"],
                timestamp = (string)actionMessage["timestamp"],
                verifyToken = (string)actionMessage["verifyToken"],
                signStr = (string) actionMessage["signStr"],
                targetServerId = (string) actionMessage["targetServerId"],
                platformtype = 1
            };
		    // The static callback takes priority. Otherwise SendMessage delivers the parameter to
		    // a method with that name on this GameObject's components.
		    if (OnLoginCallback != null)
		    {
		        OnLoginCallback(loginParam);
		    }else{
                SendMessage("OnLoginAndroidCallback", loginParam);
            }

            // 登录成功后释放助手
            RequestSetAssistantState(ACTION_ASSISTANT.DESTROY);
            RequestShowSDK();
		}

		if (actionCode == 5) {
			GameUtil.Log ("Version callback:" + (string)actionMessage ["version"]);
            RequestAuthorize();
		}

        if (actionCode == 6)
        {
            String version = (string)actionMessage["version"];
            String modal = (string)actionMessage["modal"];
            GameUtil.Log("Version :" + version + ", modal:" + modal);
            GameUtil.Log("deviceModel:" + SystemInfo.deviceModel + ",operatingSystem:" + SystemInfo.operatingSystem);
        }

		if (actionCode == 4) {
            // 用不到
		}
	}

	public void RequestAuthorize()
	{
		if (mAuthObject != null) {
			mAuthObject.Call ("onRequestAuthorize");
		}
	}

	public void RequestSetServerId(string id){
		if (mAuthObject != null) {
			// Makes two calls in order: first set the server id, then log the selection.
			mAuthObject.Call ("onSetCurrentServerId",id);
			mAuthObject.Call ("onSetSelectServerLog");
		}
	}

	public void onRequestPhoneVersion()
	{
	    if (mAuthObject != null)
	    {
            mAuthObject.Call("onRequestPhoneVersion");
	    }
	}

	public void RequestSetLoginGameLog(){
		if (mAuthObject != null) {
			mAuthObject.Call ("onSetLoginGameLog");
		}

	}

	public void RequestUpdateVersion(){
		if (mAuthObject != null) {
			mAuthObject.Call("onRequestUpdateVersion");
		}
	}

	public void RequestGameExit(){
		if (mAuthObject != null) {
			mAuthObject.Call ("onRequestGameExit");
		}
		GameUtil.Log ("onRequestGameExit");
	}

	public void RequestShowSDK(){
		if (mAuthObject != null) {
			mAuthObject.Call ("onRequestShowSDK");
		}
	}

	public void RequestIncharge(int money,string playerid){
        if (!IsInitialize)
        {
            // Obtains the activity on demand, so payment works even if InitAndroidAuthorize never
            // ran; in that case onInitAuthorize is never called.
            mAuthActivity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            mAuthObject = mAuthActivity.GetStatic<AndroidJavaObject>("currentActivity");
        }
        if (mAuthObject != null)
        {
            mAuthObject.Call("onRequestPayIncharge",money, playerid);
        }
	}
	
	public void RequestShareGame (string content){
		if (mAuthObject != null) {
			mAuthObject.Call ("onRequestShareGame",content);
		}		
	}

    public void RequestSetAssistantState(ACTION_ASSISTANT action) {
        if (mAuthObject != null) {
            // The enum is sent as its integer value.
            mAuthObject.Call("onRequestSetAssistantState", (int)action);
        }
    }
}

/*
 * Tracks frame rate, lets a three-finger touch open or close the debug console, and provides
 * console command handlers and log-forwarding helpers. Update adds each frame's instantaneous
 * frame rate to mAccum and counts the frame in mFrames. The FPS coroutine, started in Start, turns
 * those sums into a formatted reading and a colour every frequency seconds and then resets them.
 * Every 30 readings it also updates averageFPS. The command handlers take string arguments and
 * return a status text.
 */
using UnityEngine;
using System.Collections;

public class DebugConsoleController : MonoBehaviour
{
    /// <summary>
    /// Placement and size of the frame-rate label; DoMyWindow draws the label at this width and
    /// height.
    /// </summary>
    private Rect mStartRect = new Rect(200, 10, 75, 25);
    private bool mIsTouch = false;
    private float mTouchTime;
    private Color mColor;
    private GUIStyle mStyle;
    private string sFPS = string.Empty;

    /// <summary>
    /// Running sum of per-frame frame rates and the frame count since the last sample; FPS divides
    /// one by the other and then zeroes both.
    /// </summary>
    private float mAccum;
    private float mFrames;

    // Public properties
    public bool allowDrag = true;
    public bool updateColor = true;
    public float frequency = 0.5f;
    public int nbDecimal = 1;

    private float averageFPS;
    /// <summary>
    /// Readings collected toward the next averageFPS; after 30 readings the average is taken and
    /// both are reset.
    /// </summary>
    private int fpsCount = 0;
    private float totalFPS = 0.0f;

    private bool mIsShowDebugButton = false;
    private bool mIsShowMemory = false;
    private bool mIsSuperMan = false;
    private bool mIsOptimize = false;

    #region Automatic GUIScaling
    private Vector3 mGuiScale = Vector3.one;
    private Matrix4x4 mRestoreMatrix = Matrix4x4.identity;
    private bool mScaled = false;

    private bool bShowTime = false;
    #endregion

    public static DebugConsoleController Instance
    {
        get { return OzSingleton.GetSingleTon<DebugConsoleController>(); }
    }

    void Start()
    {
        StartCoroutine(FPS());
        DebugConsole.IsOpen = false;
    }

    private void OnEnable()
    {
        // Screen.dpi is divided by 160, so a 320 dpi screen gives a scale of 2. Any result below
        // 1.1, including 0 when the dpi is unknown, leaves mScaled false and the scale at one.
        float dpi = Screen.dpi / 160f;
        if (dpi != 0 && dpi >= 1.1f)
        {
            mScaled = true;
            mGuiScale.Set(dpi, dpi, dpi);
        }
    }

    private void OnDestroy()
    {
    }

    private void HandleOnReceiveMsg(ProtoBuf.Net.Msg msg, bool send)
    {
        // Ping, pong and frame-sync messages are dropped before logging.
        if (msg is game_common.net_msg.MsgPingPackage
            || msg is game_common.net_msg.MsgPongPackage
            || msg is game_common.net_msg.MsgNotifyFrameSync
            || msg is game_common.net_msg.MsgRequestFrameSync)
        {
            return;
        }

        if (send)
        {
            // Outgoing messages are tagged [C] in yellow and incoming ones [S] in cyan, with the
            // namespace prefix removed from the text.
            DebugConsole.Log("[C] : " + msg.ToString().Replace("game_common.net_msg.", string.Empty), Color.yellow);
        }
        else
        {
            DebugConsole.Log("[S] : " + msg.ToString().Replace("game_common.net_msg.", string.Empty), Color.cyan);
        }
    }

    private void ProcessExceptionReport(string message, string stackTrace, LogType type)
    {
        switch (type)
        {
            // Only errors and exceptions reach the console, with the stack trace on the next line;
            // every other log type is ignored.
            case LogType.Error:
            case LogType.Exception:
                DebugConsole.LogError(" [SYS_" + type + "]: " + message + '\n' + stackTrace);
                break;
            default:
                break;
        }
    }

    #region Commands

    private object clearLocalData(params string[] args)
    {
        PlayerPrefs.DeleteAll();
        PlayerPrefs.Save();
        return "delete all PlayerPrefs";
    }

    private object loadLoginScene(params string[] args)
    {
        LoadingScene.Instance.LoadLevel(GameUtil.SCENE_LOGIN);
        return "Enter Login scene.";
    }

    private object muteMusic(params string[] args)
    {
        SoundManager.Instance.MuteSound(!SoundManager.Instance.isMuteSound);
        return "music";
    }

    private object muteSound(params string[] args)
    {
        // Needs at least one word after args[0]. The first element is blanked and the rest are
        // joined, so {"x","on"} becomes " on" and, after Trim, "on". Only "on" unmutes; any other
        // word mutes both effects and sound. This changes the caller's array.
        if (args.Length < 2)
        {
            return string.Empty;
        }

        args[0] = string.Empty;
        string paramString = string.Join(" ", args);
        paramString = paramString.Trim();
        if (paramString == "on")
        {
            SoundManager.Instance.MuteSE(false);
            SoundManager.Instance.MuteSound(false);
        }
        else
        {
            SoundManager.Instance.MuteSE(true);
            SoundManager.Instance.MuteSound(true);
        }

        return paramString;
    }

    private object gmCommand(params string[] args)
    {
        if (args.Length < 2)
        {
            return string.Empty;
        }

        // Same argument handling as muteSound, but the trimmed text is sent to the server as a
        // chat message, and the untrimmed text with its leading space is returned.
        args[0] = string.Empty;
        string paramString = string.Join(" ", args);
        game_common.net_msg.MsgChat msgChat = new game_common.net_msg.MsgChat();
        msgChat.chatdata = paramString.Trim();
        msgChat.playerid = PlayerData.instance.playerId;
        OzNet.Client.OzTcpClient.instance.SendMsg(msgChat);
        return paramString;
    }
    #endregion

    #region Touch detection code
    void Update()
    {
        // With timeScale 1 and deltaTime 0.02, this adds 50. Twenty-five such frames in a 0.5 s
        // sample give 1250 / 25 = 50 fps.
        mAccum += Time.timeScale / Time.deltaTime;
        ++mFrames;

        if (mIsTouch)
        {
            mTouchTime += Time.deltaTime;
            // The touch flag clears only after more than one second has passed, so holding three
            // fingers toggles the console once, not every frame.
            if (mTouchTime > 1)
                mIsTouch = false;
        }

        if (Input.touchCount == 3)
        {
            if (!mIsTouch)
            {
                mIsTouch = true;
                mTouchTime = 0;

                if (!DebugConsole.IsOpen)
                {
                    DebugConsole.IsOpen = true;
                }
                else
                {
                    DebugConsole.IsOpen = false;
                }
            }
        }
    }
    #endregion

    #region Update GUI every second
    IEnumerator FPS()
    {
        while (true)
        {
            float fps = 0.0f;
            // With no frames counted since the last sample, the reading is 0 instead of a division
            // by zero.
            if (mFrames != 0)
            {
                fps = mAccum / mFrames;
            }

            // The decimal count is clamped to 0..10, so the default of 1 gives the format "f1",
            // for example "49.8".
            sFPS = fps.ToString("f" + Mathf.Clamp(nbDecimal, 0, 10));
            // Above 30 gives green, above 10 up to 30 gives red, and 10 or less gives yellow.
            mColor = (fps > 30) ? Color.green : ((fps > 10) ? Color.red : Color.yellow);

            mAccum = 0f;
            mFrames = 0;

            totalFPS += fps;
            fpsCount++;
            if (fpsCount >= 30)
            {
                averageFPS = totalFPS / fpsCount;
                totalFPS = 0.0f;
                fpsCount = 0;
            }

            yield return new WaitForSeconds(frequency);
        }
    }
    #endregion

    #region Gui Display
    void OnGUI()
    {
    }
    #endregion

    #region Missing stuff
    int GetVertexCount()
    {
        // Counts every loaded Mesh object that Unity can find, not only those in the active scene.
        Object[] objects = Resources.FindObjectsOfTypeAll(typeof(Mesh));
        int totalVertexMumber = 0;
        for (int i = 0; i < objects.Length; i++)
        {
            var mesh = objects[i] as Mesh;
            totalVertexMumber += mesh.vertexCount;
        }
        return totalVertexMumber;
    }

    void DoMyWindow(int windowID)
    {
        GUI.Label(new Rect(0, 0, mStartRect.width, mStartRect.height), sFPS + " FPS", mStyle);
        // Dragging is given a full-screen rectangle, so the whole window acts as its drag handle.
        if (allowDrag) GUI.DragWindow(new Rect(0, 0, Screen.width, Screen.height));
    }
    #endregion
}

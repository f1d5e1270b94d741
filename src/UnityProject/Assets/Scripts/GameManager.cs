/*
 * Build hands the TCP client's shared message factory to Register, which has each protocol group's
 * register add its messages in a fixed sequence. GetScreen maps the real screen onto a 1280x720
 * design. It keeps the design width on screens narrower than 16:9 and the design height otherwise,
 * so the design area always fits inside.
 */
using UnityEngine;
using OzNet.Client;
using ProtoBuf.Net;
using game_common.net_msg;

/// <summary>
/// 游戏启动 (注册网络消息) 与屏幕适配参数
/// </summary>
public class GameManager
{
    //UI 的设计分辨率
    public const float DefaultScreenX = 1280f;
    public const float DefaultScreenY = 720f;
    /// <summary>
    /// 1280 / 720 is about 1.778; GetScreen compares the real aspect against it.
    /// </summary>
    public const float DefaultAspect = DefaultScreenX / DefaultScreenY;

    //低配设备: 战斗中隐藏 Optimize 标记的物体
    public bool NeedOptimize;

    public static GameManager Instance
    {
        get { return NSingleton.GetScriptSingleton<GameManager>(); }
    }

    public void Build()
    {
        Register(OzTcpClient.instance.Factory);
    }

    /// <summary>
    /// 注册所有网络消息
    /// </summary>
    public static void Register(MsgFactory factory)
    {
        Login_register.Register(factory);
        Scene_register.Register(factory);
        TankData_register.Register(factory);
        DungeonData_register.Register(factory);
        Dungeon_register.Register(factory);
        GuildMsg_register.Register(factory);
        RankListMsg_register.Register(factory);
        Player_register.Register(factory);
        PlayerMsg_register.Register(factory);
        TankMsg_register.Register(factory);
        Artemis_register.Register(factory);
        DB_register.Register(factory);
        DaemonToolCS_register.Register(factory);
    }

    public static float GetDeltaTime()
    {
        return Time.deltaTime;
    }

    /// <summary>
    /// 屏幕在 UI 坐标下的大小 (高度固定为 DefaultScreenY, 屏幕比设计窄时宽度固定为 DefaultScreenX)
    /// </summary>
    public Vector2 GetScreen()
    {
        // The float cast stops integer division from cutting the aspect down to a whole number.
        float aspect = (float)Screen.width / Screen.height;
        if (aspect < DefaultAspect)
        {
            // A 1024x768 screen (aspect 1.333) keeps width 1280 and gets height 1280 / 1.333 =
            // 960.
            return new Vector2(DefaultScreenX, DefaultScreenX / aspect);
        }
        // A 2560x1080 screen (aspect 2.370) keeps height 720 and gets width 720 * 2.370, about
        // 1707.
        return new Vector2(DefaultScreenY * aspect, DefaultScreenY);
    }
}

/// <summary>
/// 登陆游戏参数: SDK 登陆回调的字段 (LoginAdapter.OnAndroidCallback), 账号登陆时只有 suid 和 username
/// </summary>
public class LoginParam
{
    public string username;
    public string suid;
    public string timestamp;
    public string verifyToken;
    public string signStr;
    public string targetServerId;
    public int platformtype;
}

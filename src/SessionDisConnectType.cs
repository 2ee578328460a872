/// <summary>
/// 会话断开的原因
/// </summary>
public enum SessionDisConnectType
{
    //登出或会话过期
    Logout,
    //在其它设备登录
    OtherDeviceLogin,
}

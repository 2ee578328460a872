/// <summary>
/// 安卓平台的接口。GameDataManager.androidPlatform 只声明，代码里没有调用它的成员。
/// </summary>
public class AndroidPlatform
{
}

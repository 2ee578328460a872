/// <summary>
/// 服务器时间（秒）
/// </summary>
[System.Serializable]
public class TimeStampData
{
    public long timestamp;
}

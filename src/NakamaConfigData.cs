/// <summary>
/// Nakama服务器的连接配置（在场景的NakamaConfig上填写）
/// </summary>
[System.Serializable]
public class NakamaConfigData
{
    /// <summary>
    /// Serializable connection fields; scheme, host and port together form the server address.
    /// </summary>
    public string scheme;
    public string host;
    public int port;
    public string server_key;
}

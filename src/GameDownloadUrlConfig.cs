/// <summary>
/// 各平台的更新下载地址
/// </summary>
[System.Serializable]
public class GameDownloadUrlConfig
{
    /// <summary>
    /// One download address per platform, held as plain serializable strings.
    /// </summary>
    public string normal;
    public string android;
    public string ios;
}

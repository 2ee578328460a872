/// <summary>
/// 一条公告：version为"*"时所有版本都显示，每条只显示一次
/// </summary>
[System.Serializable]
public class GameAnnouncementConfig
{
    public int id;
    public string version;
    public string desc;
    //点确定时复制的链接
    public string url;
    //没有链接时点确定复制的文字
    public string copy;

    /// <summary>
    /// The three getters return desc, url and copy unchanged; none falls back from url to copy.
    /// </summary>
    public string GetDesc()
    {
        return desc;
    }

    public string GetURL()
    {
        return url;
    }

    public string GetCopy()
    {
        return copy;
    }
}

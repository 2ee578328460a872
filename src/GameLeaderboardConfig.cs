/// <summary>
/// 排行榜：游戏里用的名字对应服务器上的排行榜ID
/// </summary>
[System.Serializable]
public class GameLeaderboardConfig
{
    public string name;
    public string id;
}

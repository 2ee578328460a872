using System.Collections.Generic;

/// <summary>
/// 服务器下发的游戏配置（RPC load_game_config）
/// </summary>
[System.Serializable]
public class GameConfigData
{
    //更新下载地址
    public GameDownloadUrlConfig download_url;
    //允许进入游戏的版本号
    public List<string> versions;
    //公告
    public List<GameAnnouncementConfig> announcement;
    //排行榜名字和服务器上的ID
    public List<GameLeaderboardConfig> leaderboard;
}

/*
 * Fetches one page of up to 100 Nakama records for a named leaderboard and redraws its list. The
 * name is used twice. It finds the server leaderboard id in the game config, and it finds in
 * allLeaderboardList the prefab and parent to draw into. Records are dropped if no UI entry has
 * that name. OnEnable loads a default board, and changeType switches to another.
 */
using Doozy.Engine.UI;
using Nakama;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class LeaderBoardController : MonoBehaviour
{
    public List<UILeaderboardData> allLeaderboardList = new List<UILeaderboardData>();
    public Color myColor;

    private void OnEnable()
    {
        UpdateData("com.miraLin.daboss.PHBScore");
    }

    public void changeType(string name)
    {
        UpdateData(name);
    }

    /// <summary>
    /// This is async void, so the caller does not wait for it. The UI changes only after the server
    /// reply arrives.
    /// </summary>
    public async void UpdateData(string name)
    {
        Debug.Log(name);
        GameLeaderboardConfig leaderboardConfig = Singleton<GameDataManager>.Instance.gameConfig.leaderboard.Find(x => x.name.Equals(name));

        //records是排行榜记录，nextCursor脚标，prevCursor上一个脚标，rank自己的排行
        var result = await Singleton<NakamaManager>.Instance.Client.ListLeaderboardRecordsAsync(Singleton<NakamaManager>.Instance.Session, leaderboardConfig.id, null, null, 100);
        Debug.Log("result.Records:" + result.Records.Count());
        // Records are kept on the UI entry, so UpdateUI can rebuild from them without another
        // request.
        UILeaderboardData leaderboardData = allLeaderboardList.Find(x => name.Equals(x.name));
        if (leaderboardData != null)
        {
            leaderboardData.records = result.Records.ToList();
            UpdateUI(leaderboardData);
        }
    }

    public void UpdateUI(UILeaderboardData data)
    {
        // Old rows are cleared first, so repeated updates of the same board do not stack duplicate
        // rows.
        GameUtil.Clear(data.rankListTransform);
        foreach (var record in data.records)
        {
            var aTiao = Instantiate(data.textPrefab, Vector3.zero, Quaternion.identity, data.rankListTransform);
            aTiao.rank.text = record.Rank;
            aTiao.name.text = record.Username;
            aTiao.score.text = record.Score;

            // Rows owned by the logged-in player get myColor on all three texts. Other rows keep
            // the prefab colours.
            if (Singleton<GameDataManager>.Instance.IsMine(record.OwnerId))
            {
                aTiao.rank.color = myColor;
                aTiao.name.color = myColor;
                aTiao.score.color = myColor;
            }
        }
    }
}

/// <summary>
/// Set in the Inspector. name must equal a leaderboard config name, and records is filled at
/// runtime by UpdateData.
/// </summary>
[System.Serializable]
public class UILeaderboardData
{
    public string name;
    public LeaderBoardImage textPrefab;
    public Transform rankListTransform;
    public List<IApiLeaderboardRecord> records;
}

/*
 * Holds the three Text fields of one leaderboard row, which LeaderBoardController.UpdateUI fills
 * in.
 */
using UnityEngine;
using UnityEngine.UI;

public class LeaderBoardImage : MonoBehaviour
{
    public Text rank;
    public Text name;
    public Text score;

    void Start()
    {

    }

    void Update()
    {

    }
}

/*
 * Fills two UI Text fields once at start from the leaderboard singleton: ranked upper-case
 * nicknames in one and points in the other, one line per entry so the rows line up.
 */
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;  
using System.Collections.Generic;

public class LeaderboardUpdateScript : MonoBehaviour
{
    public UnityEngine.UI.Text nicknames;
    public UnityEngine.UI.Text points;

    // Use this for initialization
    void Start()
    {
        nicknames.text = string.Empty;
        points.text = string.Empty;

        // Needs LeaderboardSerializer's Awake to have set the instance first, or GetInstance
        // returns null.
        var list = LeaderboardSerializer.GetInstance().GetTop10();
        for (int i = 0; i < list.Count; i++)
        {
            KeyValuePair<string,int> v = list[i];
            // For example, the entry ("bob", 120) at index 0 adds "1. BOB" here and "120" to
            // points.
            nicknames.text += (i + 1) + ". " + v.Key.ToUpper() + "\n";
            points.text += v.Value + "\n";
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}

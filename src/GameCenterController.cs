/*
 * Reports to the platform's social service, and only while the local user is signed in: the saved
 * best score to one leaderboard, and an achievement for each unlocked outfit.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// Reports the best score and the unlocked outfits for a signed-in user.
/// </summary>
public class GameCenterController : MonoBehaviour
{
	public string leaderboardID = "YOUR_LEADERBOARD_ID";
	public string achievementPrefix = "YOUR_ACHIEVEMENT_ID_";

	public void CheckReportScore()
	{
		if (Social.localUser.authenticated)
		{
			Social.ReportScore(ObscuredPrefs.GetInt("best"), leaderboardID, success => Debug.Log("Score reported: " + success));
		}
	}

	public void CheckAchievements()
	{
		if (!Social.localUser.authenticated)
		{
			return;
		}
		// Index i is the bool pref SkinsUnlockChecker sets, reported as the prefix plus i at 100
		// percent.
		for (int i = 0; i < 20; i++)
		{
			if (ObscuredPrefs.GetBool("" + i))
			{
				Social.ReportProgress(achievementPrefix + i, 100.0, success => Debug.Log("Achievement reported: " + success));
			}
		}
	}
}

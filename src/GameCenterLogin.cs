/*
 * Signs the local user in to the platform's social service at start. On success it opens the
 * leaderboard screen; on failure it only logs the result.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms.GameCenter;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;

public class GameCenterLogin : MonoBehaviour
{
	void Start()
	{
		Social.localUser.Authenticate(ProcessAuthentication);
	}

	void ProcessAuthentication(bool success)
	{
		if (success)
		{
			Debug.Log("Authenticated, checking achievements");
			Social.CreateLeaderboard();

			Social.CreateLeaderboard().id = "YOUR_LEADERBOARD_ID";
			Social.ShowLeaderboardUI();
		}
		else
		{
			Debug.Log("Failed to authenticate");
		}
	}
}

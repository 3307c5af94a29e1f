/*
 * Runs once when the game-over screen starts. It plays the game-over sound, saves a new best score
 * if the level beats it, reports the score and raises the persisted ad, total-score and rating
 * counters. It then updates the in-a-row streaks, fills the best and current score texts, and
 * rechecks skin unlocks. All persistence goes through ObscuredPrefs keys.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.SocialPlatforms.GameCenter;
using UnityEngine.UI;

public class GameOverUpdateScript : MonoBehaviour
{
	public Text best;
	public Text actual;
	public GameObject newBest;
	public SkinsUnlockChecker skinChecker;
	public GameCenterController gameCenterController;

	void OnEnable()
	{
		// Sets time back to normal speed whenever the screen is enabled, undoing any slow time or
		// pause.
		Time.timeScale = 1f;
	}

	// Use this for initialization
	void Start()
	{
		GameOverSound();

		CodeStage.AntiCheat.ObscuredTypes.ObscuredInt tempBestScore = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("best");
		// The comparison is strict, so equalling the best score does not show the new-best badge.
		if (AppSettings.Level > tempBestScore)
		{
			CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("best", AppSettings.Level);
			CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.Save();
			Debug.Log("NEW BEST! : " + CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("best"));
			Debug.Log("newBest before is: " + newBest.activeSelf);
			newBest.SetActive(true);
			Debug.Log("newBest after is: " + newBest.activeSelf);
		}
		else
		{
			newBest.SetActive(false);
		}
		ReportScore();


		// Each finished game adds one to both ad counters.
		CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("gamesToAd", CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("gamesToAd") + 1);
		CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("gamesToUnityAd", CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("gamesToUnityAd") + 1);

		AppSettings.IsNotFirstLaunch = true;
		CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("total", CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("total") + AppSettings.Level);
		// The rate counter advances only while the stored rate value is 0 or 2.
		if (CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("rate") == 0 || CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("rate") == 2)
		{
			CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("gamesToRate", CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("gamesToRate") + 1);
		}

		// Each streak is updated only until its achievement flag is set, after which that streak
		// counter stays frozen.
		if (!CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetBool("17x3"))
		{
			CheckFor3x17();
		}
		if (!CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetBool("13x3"))
		{
			CheckFor3x13();
		}
		if (!CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetBool("10x3"))
		{
			CheckFor3x10();
		}
		if (!CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetBool("7x3"))
		{
			CheckFor3x7();
		}

		if (!CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetBool("3x3"))
		{
			CheckFor3x3();
		}

		// Read after the save above, so a new best shows here straight away.
		best.text = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("best").ToString();
		actual.text = AppSettings.Level.ToString();

		skinChecker.CheckUnlocks();
	}

	void Update()
	{

	}

	/// <summary>
	/// Counts consecutive games that reach level 17 or more, and any lower game resets the count to
	/// 0. Reaching 3 sets the 17x3 flag permanently, so games of 18, 20 and 17 set it, while 18,
	/// 12, 19 leaves the count at 1.
	/// </summary>
	void CheckFor3x17()
	{
		if (AppSettings.Level >= 17)
		{
			CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("17tdinarow", CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("17tdinarow") + 1);
		}
		else
		{
			CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("17tdinarow", 0);
		}
		if (CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("17tdinarow") >= 3)
		{
			CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetBool("17x3", true);
		}

		CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.Save();
	}
	/// <summary>
	/// Uses the same streak rule as CheckFor3x17, with a threshold of level 13 and the 13x3 flag.
	/// </summary>
	void CheckFor3x13()
	{
		if (AppSettings.Level >= 13)
		{
			CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("13tdinarow", CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("13tdinarow") + 1);
		}
		else
		{
			CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("13tdinarow", 0);
		}
		if (CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("13tdinarow") >= 3)
		{
			CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetBool("13x3", true);
		}

		CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.Save();
	}
	/// <summary>
	/// Uses the same streak rule as CheckFor3x17, with a threshold of level 10 and the 10x3 flag.
	/// </summary>
	void CheckFor3x10()
	{
		if (AppSettings.Level >= 10)
		{
			CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("10tdinarow", CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("10tdinarow") + 1);
		}
		else
		{
			CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("10tdinarow", 0);
		}
		if (CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("10tdinarow") >= 3)
		{
			CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetBool("10x3", true);
		}

		CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.Save();
	}
	/// <summary>
	/// Uses the same streak rule as CheckFor3x17, with a threshold of level 7 and the 7x3 flag.
	/// </summary>
	void CheckFor3x7()
	{
		if (AppSettings.Level >= 7)
		{
			CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("7tdinarow", CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("7tdinarow") + 1);
		}
		else
		{
			CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("7tdinarow", 0);
		}
		if (CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("7tdinarow") >= 3)
		{
			CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetBool("7x3", true);
		}
		CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.Save();
	}
	/// <summary>
	/// Uses the same streak rule as CheckFor3x17, with a threshold of level 3 and the 3x3 flag.
	/// </summary>
	void CheckFor3x3()
	{
		if (AppSettings.Level >= 3)
		{
			CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("3tdinarow", CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("3tdinarow") + 1);
		}
		else
		{
			CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("3tdinarow", 0);
		}
		if (CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("3tdinarow") >= 3)
		{
			CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetBool("3x3", true);
		}
		CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.Save();
	}


	private void ReportScore()
	{
		gameCenterController.CheckReportScore();
	}

	void GameOverSound()
	{
		SoundManagerScript.GetInstance().PlayGameOver();
	}
}

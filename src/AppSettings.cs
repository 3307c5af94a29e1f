using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Game state shared by the scripts. The restarts load the scene again; IsShopNeeded,
/// IsNotFirstLaunch, HideRemoveAds and ActualPlayerSkin survive them.
/// </summary>
public static class AppSettings
{
	public static int Level;
	public static bool IsGameStarted;
	public static bool IsGameOver;
	public static bool IsLevelRestarted;
	public static bool IsLoadingFinished;
	public static bool IsTouchdown;
	public static bool ShowTouchdownInfo;
	public static bool CanSlowTime;
	public static bool WatchedRewardedVideo;
	public static bool isEscapeMenu;
	public static bool IsInShop;
	public static bool IsShopNeeded;
	public static bool IsNotFirstLaunch;
	public static bool HideRemoveAds;
	public static int ActualPlayerSkin;
	public static float animationLoad;
	// The runner now shown.
	public static GameObject PlayerObject;

	/// <summary>
	/// A new game from Level 0. Leaving the shop this way lands on the menu.
	/// </summary>
	public static void RestartGame()
	{
		if (IsInShop)
		{
			IsShopNeeded = false;
		}
		Level = 0;
		IsLevelRestarted = false;
		LoadAgain();
	}

	/// <summary>
	/// The same level again after a tackle, keeping the score.
	/// </summary>
	public static void RestartLevel()
	{
		IsLevelRestarted = true;
		LoadAgain();
	}

	static void LoadAgain()
	{
		IsGameStarted = false;
		IsGameOver = false;
		IsLoadingFinished = false;
		IsTouchdown = false;
		ShowTouchdownInfo = false;
		CanSlowTime = false;
		isEscapeMenu = false;
		IsInShop = false;
		Time.timeScale = 1f;
		SceneManager.LoadScene(Application.loadedLevel);
	}

	public static void QuitGame()
	{
		Application.Quit();
	}
}

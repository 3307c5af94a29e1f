/*
 * Checks the rules behind play by setting prefs and AppSettings directly and driving one narrow
 * path through the host. The paths covered are scripted commands, game-over bookkeeping, outfit
 * unlocks, restarts, level overflow, the shop panel, the rate pop-up, the leaderboard file, the
 * back key, the pause, the timer, sign-in and interstitial limits. GameOver feeds rules that count
 * across games with a sequence of scores.
 */
using System.IO;
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using Xunit;

// The rules and branches that play rests on.
public class RuleTests : GameTest
{
	// One finished game at the given score, then a new game.
	static GameOverUpdateScript GameOver(int level)
	{
		AppSettings.Level = level;
		Get<GameController>().ShowGameOver();
		Run(0.1f);
		// This is taken before RestartGame reloads the scene, so the caller reads this game's
		// screen.
		GameOverUpdateScript screen = Get<GameOverUpdateScript>();
		AppSettings.RestartGame();
		Run(0.1f);
		return screen;
	}

	/// <summary>
	/// These are console commands run through Program.Execute. The SkinToMenu press finds no active
	/// button, so currentSkin stays 0. Steering carries the runner past x 3 before the run ends
	/// tackled.
	/// </summary>
	[Fact]
	public void ExampleCommandsPlayAWholeRun()
	{
		Launch();
		foreach (string line in new[] { "run 0.1", "press MenuManagerScript.ShowSkin", "press PlayerSpawnerScript.ShowNext", "press PlayerSpawnerScript.ShowNext", "run 0.1", "press MenuManagerScript.SkinToMenu", "key escape", "run 0.01", "keyup escape", "run 4", "down 400 320", "run 1", "hold 700 320", "run 1", "up", "run 8", "press GameController.ShowGameOver", "run 0.5", "show" })
		{
			Program.Execute(line.Split(' '));
		}
		Assert.Contains("no active button for MenuManagerScript.SkinToMenu", output.ToString());
		Assert.Equal(0, Pref("currentSkin"));
		Assert.True(AppSettings.IsGameOver);
		Assert.True(Runner.transform.position.x > 3f);
		Assert.Contains("  Tackled", output.ToString());
		Assert.Contains("  Best: 0", output.ToString());
	}

	/// <summary>
	/// Scores 17, 17, 2 break the streak, so the in-a-row counts drop to 0. Then 17 three times
	/// meets every threshold from 3 to 17. The total is the sum of all nine scores, 92, and
	/// gamesToRate counts nine games, holds at rate 1 and climbs at rate 2.
	/// </summary>
	[Fact]
	public void GameOverKeepsBestTotalsAndStreaks()
	{
		Launch();
		Run(0.1f);
		Assert.True(GameOver(2).newBest.activeSelf);
		Assert.False(GameOver(2).newBest.activeSelf);
		foreach (int level in new[] { 17, 17, 2 })
		{
			GameOver(level);
		}
		Assert.Equal(0, Pref("3tdinarow"));
		Assert.Equal(0, Pref("17tdinarow"));
		foreach (int level in new[] { 17, 17, 17, 1 })
		{
			GameOver(level);
		}
		foreach (string streak in new[] { "3", "7", "10", "13", "17" })
		{
			Assert.True(ObscuredPrefs.GetBool(streak + "x3"));
			Assert.Equal(3, Pref(streak + "tdinarow"));
		}
		Assert.Equal(17, Pref("best"));
		Assert.Equal(2 + 2 + 17 + 17 + 2 + 17 + 17 + 17 + 1, Pref("total"));
		Assert.Equal(9, Pref("gamesToRate"));
		ObscuredPrefs.SetInt("rate", 1);
		GameOver(0);
		Assert.Equal(9, Pref("gamesToRate"));
		ObscuredPrefs.SetInt("rate", 2);
		GameOver(0);
		Assert.Equal(10, Pref("gamesToRate"));
		Assert.True(ObscuredPrefs.GetBool("12"));
	}

	/// <summary>
	/// Best 5, 25 games and the 7x3 streak unlock outfits 1, 2, 3, 6 and 14, with newSkin at 14. A
	/// total of 100 adds 7 but not 8, and outfit 1, already unlocked, is not flagged new again.
	/// Once 19 is seen, newSkin moves to 18.
	/// </summary>
	[Fact]
	public void OutfitsUnlockByTheirOwnRulesAndAreMarkedNew()
	{
		Launch();
		SkinsUnlockChecker checker = Get<SkinsUnlockChecker>();
		ObscuredPrefs.SetInt("best", 5);
		ObscuredPrefs.SetInt("gamesplayed", 25);
		ObscuredPrefs.SetBool("7x3", true);
		checker.CheckUnlocks();
		bool[] unlocked = Enumerable.Range(0, 20).Select(i => ObscuredPrefs.GetBool("" + i)).ToArray();
		Assert.Equal(new[] { 1, 2, 3, 6, 14 }, Enumerable.Range(0, 20).Where(i => unlocked[i]));
		Assert.Equal(14, Pref("newSkin"));
		Assert.True(SkinsUnlockChecker.isNew[6]);
		ObscuredPrefs.SetInt("best", 0);
		ObscuredPrefs.SetInt("total", 100);
		SkinsUnlockChecker.isNew[1] = false;
		checker.CheckUnlocks();
		Assert.True(ObscuredPrefs.GetBool("7"));
		Assert.False(ObscuredPrefs.GetBool("8"));
		Assert.False(SkinsUnlockChecker.isNew[1]);
		ObscuredPrefs.SetBool("unlock_all", true);
		checker.CheckUnlocks();
		Assert.True(Enumerable.Range(1, 19).All(i => ObscuredPrefs.GetBool("" + i)));
		Assert.Equal(19, Pref("newSkin"));
		checker.hasNotBeenSeen[19] = false;
		checker.ResetIsNew();
		Assert.False(SkinsUnlockChecker.isNew[19]);
		checker.IsNewInShop();
		Assert.Equal(18, Pref("newSkin"));
	}

	/// <summary>
	/// RestartGame reloads the scene. The old GameController is destroyed, the sound manager
	/// survives, run flags and timeScale reset, IsNotFirstLaunch is kept and IsShopNeeded becomes
	/// IsInShop.
	/// </summary>
	[Fact]
	public void ANewGameLoadsTheSceneAgainKeepingWhatShouldSurvive()
	{
		StartRun();
		GameController first = Get<GameController>();
		SoundManagerScript music = SoundManagerScript.GetInstance();
		AppSettings.Level = 4;
		AppSettings.IsLevelRestarted = true;
		AppSettings.IsShopNeeded = true;
		AppSettings.IsNotFirstLaunch = true;
		Time.timeScale = 0.25f;
		AppSettings.RestartGame();
		Run(0.1f);
		Assert.False(first);
		Assert.Same(music, SoundManagerScript.GetInstance());
		Assert.Equal(0, AppSettings.Level);
		Assert.False(AppSettings.IsLevelRestarted);
		Assert.False(AppSettings.IsGameStarted);
		Assert.Equal(1f, Time.timeScale);
		Assert.True(AppSettings.IsNotFirstLaunch);
		Assert.True(AppSettings.IsInShop);
	}

	/// <summary>
	/// A Level past the end of LevelList spawns the last level's wave.
	/// </summary>
	[Fact]
	public void AWavePastTheLastLevelRepeatsTheLastOne()
	{
		AppSettings.Level = LevelList.List.Length + 5;
		Launch();
		Run(0.6f);
		Assert.Equal(LevelList.List[LevelList.List.Length - 1].Enemies.Sum(s => s.es + s.eb), Host.Objects.Count(o => o.tag == "Enemy"));
	}

	/// <summary>
	/// The badge for newSkin 5 stays until five further steps forward clear it. With unlock_all
	/// set, the page reached stepping back has back blocked, and two more steps back show forward
	/// blocked and the like button.
	/// </summary>
	[Fact]
	public void TheShopPanelFollowsLocksPagesAndTheBadge()
	{
		Launch();
		Run(0.1f);
		Get<MenuManagerScript>().ShowSkin();
		Run(0.1f);
		ShopControllerScript shop = Get<ShopControllerScript>();
		Assert.True(shop.restoreFlag.activeSelf);
		Assert.True(shop.unlock.activeSelf);
		Get<PlayerSpawnerScript>().ShowNext();
		ObscuredPrefs.SetInt("newSkin", 5);
		Run(0.1f);
		Assert.False(shop.restoreFlag.activeSelf);
		Assert.True(shop.back.activeSelf);
		Assert.True(shop.newSkinOnButton.activeSelf);
		for (int i = 0; i < 5; i++)
		{
			Get<PlayerSpawnerScript>().ShowNext();
		}
		Run(0.1f);
		Assert.Equal(0, Pref("newSkin"));
		Assert.False(shop.newSkinOnButton.activeSelf);
		Assert.True(shop.selectBlocked.activeSelf);
		for (int i = 0; i < 5; i++)
		{
			Get<PlayerSpawnerScript>().ShowPrevious();
		}
		ObscuredPrefs.SetBool("unlock_all", true);
		Run(0.1f);
		Assert.True(shop.backBlocked.activeSelf);
		Get<PlayerSpawnerScript>().ShowPrevious();
		Get<PlayerSpawnerScript>().ShowPrevious();
		Run(0.1f);
		Assert.True(shop.forewardBlocked.activeSelf);
		Assert.True(shop.like.activeSelf);
	}

	/// <summary>
	/// At 5 games the pop-up opens with the screen, and RateLater resets the count to 0. After
	/// NeverRate it opens neither on request nor at 5 games. With rate 0 but no network it stays
	/// shut.
	/// </summary>
	[Fact]
	public void TheRatePopUpShowsOnlyWhenItShould()
	{
		ObscuredPrefs.SetInt("gamesToRate", 5);
		StartRun();
		GameObject screen = Get<GameController>().gameOverCamera;
		ShareFaceTweetRate share = screen.GetComponent<ShareFaceTweetRate>();
		screen.SetActive(true);
		Assert.True(share.ratePopUp.activeSelf);
		share.RateLater();
		Assert.Equal(0, Pref("gamesToRate"));
		Run(0.8f);
		Assert.False(share.ratePopUp.activeSelf);
		share.OpenRatePopUp();
		Assert.True(share.ratePopUp.activeSelf);
		Assert.True(share.ratePopUp.GetComponent<UnityEngine.UI.Image>().enabled);
		Assert.Equal(0f, share.ratePopUp.GetComponent<RectTransform>().anchoredPosition.y);
		share.NeverRate();
		Run(0.8f);
		share.OpenRatePopUp();
		Assert.False(share.ratePopUp.activeSelf);
		ObscuredPrefs.SetInt("gamesToRate", 5);
		screen.SetActive(false);
		screen.SetActive(true);
		Assert.False(share.ratePopUp.activeSelf);
		ObscuredPrefs.SetInt("rate", 0);
		Application.internetReachability = NetworkReachability.NotReachable;
		Run(0.1f);
		screen.SetActive(false);
		screen.SetActive(true);
		Assert.False(share.ratePopUp.activeSelf);
	}

	/// <summary>
	/// Eleven results keep ten, dropping score 1, and loading either malformed file leaves those
	/// ten.
	/// </summary>
	[Fact]
	public void TheLeaderboardKeepsTheTopTenAndSurvivesABadFile()
	{
		Launch();
		LeaderboardSerializer board = LeaderboardSerializer.GetInstance();
		for (int score = 1; score <= 11; score++)
		{
			board.AddResult("p" + score, score);
		}
		Assert.Equal(10, board.GetTop10().Count);
		Assert.Equal(11, board.GetBest());
		Assert.DoesNotContain(board.GetTop10(), p => p.Value == 1);
		string file = Application.persistentDataPath + "/leaderboard.dat";
		File.WriteAllBytes(file, new byte[] { 3, 0, 0, 0, 1, 65 });
		board.Load();
		Assert.Equal(10, board.GetTop10().Count);
		File.WriteAllBytes(file, new byte[] { 11, 0, 0, 0 });
		board.Load();
		Assert.Equal(10, board.GetTop10().Count);
	}

	/// <summary>
	/// Holding Escape for 0.2 s after launch does not quit. In the shop a one-frame press reloads
	/// to the main menu, and at game over a press resets Level to 0.
	/// </summary>
	[Fact]
	public void TheBackKeyWaitsAGraceTimeAndRestartsFromGameOverOrShop()
	{
		Launch();
		Run(0.1f);
		Input.SetKey(KeyCode.Escape, true);
		Run(0.2f);
		Assert.False(Host.Quit);
		Input.SetKey(KeyCode.Escape, false);
		Get<GameController>().HideEscapePopUp();
		GameController game = Get<GameController>();
		Get<MenuManagerScript>().GameOverToSkin();
		Run(0.1f);
		Assert.False(game);
		Assert.True(Get<ShopControllerScript>().gameObject.activeSelf);
		game = Get<GameController>();
		Input.SetKey(KeyCode.Escape, true);
		Host.Step(1f / 60f);
		Input.SetKey(KeyCode.Escape, false);
		Run(0.1f);
		Assert.False(game);
		Assert.False(AppSettings.IsInShop);
		Assert.True(Get<MenuManagerScript>().mainMenuCamera.activeSelf);
		AppSettings.Level = 3;
		AppSettings.IsGameOver = true;
		Input.SetKey(KeyCode.Escape, true);
		Run(0.1f);
		Assert.Equal(0, AppSettings.Level);
	}

	/// <summary>
	/// The pause drains 4.5 s after it starts, restoring speed and dim. StartPause after game over
	/// does nothing.
	/// </summary>
	[Fact]
	public void APauseIsIgnoredAfterGameOverAndEndsWhenTheCounterDrains()
	{
		StartRun();
		Run(1f);
		Input.Release();
		Run(1f);
		Assert.True(Get<PauseTimerScript>().IsPaused);
		Run(4.5f);
		Assert.False(Get<PauseTimerScript>().IsPaused);
		Assert.Equal(1f, Time.timeScale);
		Assert.False(Get<SceneFadeInOutScript>().dim.activeSelf);
		AppSettings.IsGameOver = true;
		Get<PauseTimerScript>().StartPause();
		Assert.False(Get<PauseTimerScript>().IsPaused);
	}

	/// <summary>
	/// The first start runs up and back within 3.5 s, ending with scaled time near 1. The third
	/// start stops within 0.1 s. The fourth is running after one 5 ms step.
	/// </summary>
	[Fact]
	public void TheCustomTimerRunsUpThenBackAndTurnsOnTheThirdStart()
	{
		Launch();
		CustomTimer timer = Get<CustomTimer>();
		timer.StartTimer();
		Run(3.5f);
		Assert.False(timer.started);
		Assert.InRange(timer.GetScalledTime(), 0.99f, 1f);
		timer.StartTimer();
		Run(3.5f);
		Assert.Equal(0f, timer.GetCurrnetTime());
		timer.StartTimer();
		Run(0.1f);
		Assert.False(timer.started);
		Assert.Equal(0f, timer.GetCurrnetTime());
		timer.StartTimer();
		Host.Step(0.005f);
		Assert.True(timer.started);
		Run(1f);
		Assert.InRange(timer.GetCurrnetTime(), 0.9f, 1.1f);
	}

	/// <summary>
	/// Sign-in fails at the offline launch and is not retried after the restart, so nothing is
	/// reported.
	/// </summary>
	[Fact]
	public void OfflineSignInFailsOnceALaunchAndNothingIsReported()
	{
		Application.internetReachability = NetworkReachability.NotReachable;
		StartRun();
		Tackle();
		Get<GameController>().ShowGameOver();
		Run(0.1f);
		Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		AppSettings.RestartGame();
		Run(0.1f);
		Assert.Contains("Failed to authenticate", output.ToString());
		Assert.DoesNotContain("[social] signed in", output.ToString());
		Assert.DoesNotContain("reported", output.ToString());
	}

	/// <summary>
	/// There is no interstitial on a first launch or with no_ads, even at 5 games, and the counter
	/// stays 5.
	/// </summary>
	[Fact]
	public void NoInterstitialOnFirstLaunchOrWithNoAds()
	{
		ObscuredPrefs.SetInt("gamesToAd", 5);
		Launch();
		AppSettings.RestartGame();
		Run(0.1f);
		AppSettings.IsNotFirstLaunch = true;
		ObscuredPrefs.SetBool("no_ads", true);
		AppSettings.RestartGame();
		Run(0.1f);
		Get<MenuManagerScript>().ShowVungleNormalAd();
		Assert.DoesNotContain("[ad]", output.ToString());
		Assert.Equal(5, Pref("gamesToAd"));
	}
}

/*
 * Plays each part of the game through the host, from launch onward. Tests feed touches, keys or
 * direct calls to the scripts' button methods, then check object states, AppSettings, saved prefs
 * and the stubs' printed output.
 */
using System.IO;
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using Soomla.Store;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Each part of the game, played from the start with a player's inputs.
public class PlayTests : GameTest
{
	/// <summary>
	/// Half a second after launch, hold-to-play replaces the loading view. On a fresh install
	/// outfit 19 is flagged new and its menu button shows the new sprite.
	/// </summary>
	[Fact]
	public void LaunchEndsLoadingAndMarksTheHeroNewOnFirstLaunch()
	{
		Launch();
		Run(0.5f);
		LoadingScript loading = Get<LoadingScript>();
		Assert.False(loading.Loading.activeSelf);
		Assert.True(loading.HoldToPlay.activeSelf);
		Assert.True(SkinsUnlockChecker.isNew[19]);
		Assert.True(Get<NewSkinMenuButton>().newSprite.activeSelf);
	}

	/// <summary>
	/// The touch at 1 s comes before the safety time but stays held. Half a second later nothing
	/// has started; two seconds on, the run is under way with the logo hidden, steering on and one
	/// game counted.
	/// </summary>
	[Fact]
	public void TouchingTheMenuAfterTheSafetyTimeStartsARun()
	{
		Launch();
		Run(1f);
		Hold(TouchdownScene.TouchArea.x, TouchdownScene.TouchArea.y);
		Run(0.5f);
		Assert.False(AppSettings.IsGameStarted);
		Run(2f);
		Assert.True(AppSettings.IsGameStarted);
		Assert.Equal("Hidden", Get<MenuAnimationScript>().logo.state);
		Assert.True(Runner.GetComponent<PlayerControllerScript>().enabled);
		Assert.Equal(1, Pref("gamesplayed"));
	}

	[Fact]
	public void TheRunnerFollowsTheFingerWithinTheFieldAndTheCameraFollows()
	{
		StartRun();
		float cameraY = Camera.main.transform.position.y;
		// This presses in raw screen pixels at the right edge rather than through Hold. The runner
		// must still stay between x 3 and 8, and the camera must climb with the run.
		Input.Press(Screen.width, 320f);
		Run(1f);
		Assert.InRange(Runner.transform.position.x, 3f, 8f);
		Assert.True(Camera.main.transform.position.y > cameraY);
		Assert.Equal(0.7f, Get<MenuBgScroller>().GetComponent<Renderer>().material.mainTextureOffset.y);
	}

	/// <summary>
	/// Lifting the finger sets timeScale to 0.25 and dims the scene, and the counter image drains.
	/// A finger back at the runner's height restores full speed.
	/// </summary>
	[Fact]
	public void LiftingTheFingerSlowsTimeUntilTheCounterDrainsOrTheFingerIsBack()
	{
		StartRun();
		Run(1f);
		Input.Release();
		Run(0.1f);
		Assert.Equal(0.25f, Time.timeScale);
		Assert.True(Get<SceneFadeInOutScript>().dim.activeSelf);
		Run(1f);
		Assert.True(Get<PauseCounterAnimationScript>().GetComponent<Image>().fillAmount < 1f);
		Hold(0f, Runner.transform.position.y);
		Run(0.1f);
		Assert.Equal(1f, Time.timeScale);
	}

	/// <summary>
	/// At 0.6 s the first level's wave is on the field: es plus eb opponents in total, all between
	/// y 18 and 57. After the run starts at 3.1 s, the nearest opponent must have moved down.
	/// </summary>
	[Fact]
	public void OpponentsOfAWaveSpawnOnTheFieldAndChaseTheRunner()
	{
		Launch();
		Run(0.6f);
		GameObject[] wave = Host.Objects.Where(o => o.tag == "Enemy").ToArray();
		Assert.Equal(LevelList.List[0].Enemies.Sum(s => s.es + s.eb), wave.Length);
		Assert.All(wave, o => Assert.InRange(o.transform.position.y, 18f, 57f));
		GameObject near = wave.OrderBy(o => o.transform.position.y).First();
		float y = near.transform.position.y;
		Run(2.5f);
		Hold(TouchdownScene.TouchArea.x, TouchdownScene.TouchArea.y);
		Run(2f);
		Assert.True(near.transform.position.y < y);
	}

	/// <summary>
	/// Each pass puts the runner one unit past the top of the field. The touchdown raises Level and
	/// shows the info and score, and 0.6 s later a wave waits more than 15 units ahead.
	/// </summary>
	[Fact]
	public void ReachingTheEndZoneScoresAndSpawnsTheNextWaveAhead()
	{
		StartRun();
		BackgroundSizeScript field = Get<BackgroundSizeScript>();
		for (int touchdown = 1; touchdown <= 2; touchdown++)
		{
			Runner.transform.position = new Vector3(0f, field.transform.position.y + field.height + 1f, -1f);
			Run(0.2f);
			Assert.Equal(touchdown, AppSettings.Level);
			Assert.True(Get<GameController>().touchdownInfo.activeSelf);
			Assert.Equal("" + touchdown, Get<GameController>().scoreText2.GetComponent<SpriteFont>().text);
			Run(0.6f);
			Assert.Contains(Host.Objects, o => o.tag == "Enemy" && o.transform.position.y > Runner.transform.position.y + 15f);
			Run(1f);
		}
		Assert.Equal("2", Get<GameController>().scoreText1.GetComponent<SpriteFont>().text);
	}

	/// <summary>
	/// The runner is kept in a local before the tackle deactivates it. The fight must appear at its
	/// height, and the camera must settle 3 to 5 units above it.
	/// </summary>
	[Fact]
	public void ATackleShowsTheFightThenTheGameOverScreenWithTheTotals()
	{
		StartRun();
		Run(1f);
		Runner.transform.position += new Vector3(0f, 8f, 0f);
		Vector3 at = Runner.transform.position;
		GameObject runner = Runner;
		Tackle();
		Assert.True(AppSettings.IsGameOver);
		Assert.False(runner.activeSelf);
		Assert.Equal(at.y, GameObject.Find("Fight").transform.position.y, 1);
		Assert.Contains("[sound] play WooBooDoo", output.ToString());
		Run(0.6f);
		Assert.InRange(Camera.main.transform.position.y, at.y + 3f, at.y + 5f);
		GameController game = Get<GameController>();
		Assert.True(game.tackled.activeSelf);
		// At score 0 the best reads 0, the ad and rate counters reach 1 and the score is reported.
		game.ShowGameOver();
		Run(0.1f);
		Assert.Equal("0", Get<GameOverUpdateScript>().best.text);
		Assert.Equal(1, Pref("gamesToAd"));
		Assert.Equal(1, Pref("gamesToRate"));
		Assert.Contains("[social] score 0 reported", output.ToString());
	}

	[Fact]
	public void ContinuingAfterATackleKeepsTheScoreAndFiveGamesBringAnInterstitial()
	{
		StartRun();
		AppSettings.Level = 3;
		Tackle();
		Run(0.6f);
		// Setting this flag after the tackle lets the run continue at Level 3, and the flag is
		// consumed. With gamesToAd at 4, this game is the fifth, so the return to the menu shows
		// an interstitial and resets the counter.
		AppSettings.WatchedRewardedVideo = true;
		Run(0.6f);
		Assert.Equal(3, AppSettings.Level);
		Assert.True(AppSettings.IsLevelRestarted);
		Assert.False(AppSettings.IsGameOver);
		Assert.False(AppSettings.WatchedRewardedVideo);
		Run(2.1f);
		Assert.True(Runner.GetComponent<Invincibility>().blinking);
		ObscuredPrefs.SetInt("gamesToAd", 4);
		AppSettings.IsGameOver = true;
		Run(1.6f);
		Assert.True(Get<GameController>().gameOverCamera.activeSelf);
		Get<MenuManagerScript>().ShowMainMenu();
		Run(0.1f);
		Assert.Equal(0, AppSettings.Level);
		Assert.Contains("[ad] Unity Ads interstitial shown", output.ToString());
		Assert.Equal(0, Pref("gamesToAd"));
	}

	/// <summary>
	/// Escape opens the pop-up at timeScale 0, and closing it restores 1. A further press with no
	/// pop-up open quits within half a second.
	/// </summary>
	[Fact]
	public void TheBackKeyFreezesTimeWithAPopUpAndASecondPressQuits()
	{
		Launch();
		Run(0.5f);
		Input.SetKey(KeyCode.Escape, true);
		Run(0.1f);
		Assert.True(Get<GameController>().escapeCanvas.activeSelf);
		Assert.Equal(0f, Time.timeScale);
		Input.SetKey(KeyCode.Escape, false);
		Get<GameController>().HideEscapePopUp();
		Assert.Equal(1f, Time.timeScale);
		Input.SetKey(KeyCode.Escape, true);
		Run(0.5f);
		Assert.True(Host.Quit);
	}

	/// <summary>
	/// With best at 2, the shop opens on UNLOCK ALL with back blocked. Three steps forward reach
	/// TEAM VIOLET, unlocked and new, and a fourth shows a locked outfit's rule. Leaving on TEAM
	/// VIOLET renames the runner Player 2.
	/// </summary>
	[Fact]
	public void TheShopBrowsesTheOutfitsAndTheChosenOneIsWornNextRun()
	{
		ObscuredPrefs.SetInt("best", 2);
		Launch();
		Run(0.5f);
		Get<SkinsUnlockChecker>().CheckUnlocks();
		Get<MenuManagerScript>().ShowSkin();
		Run(0.1f);
		ShopControllerScript shop = Get<ShopControllerScript>();
		Assert.Equal("UNLOCK ALL", shop.nameText.text);
		Assert.True(shop.backBlocked.activeSelf);
		Get<PlayerSpawnerScript>().ShowNext();
		Get<PlayerSpawnerScript>().ShowNext();
		Get<PlayerSpawnerScript>().ShowNext();
		Run(0.1f);
		Assert.Equal("TEAM VIOLET", shop.nameText.text);
		Assert.Equal("UNLOCKED", shop.infoText.text);
		Assert.True(shop.newSkin.activeSelf);
		Get<PlayerSpawnerScript>().ShowNext();
		Run(0.1f);
		Assert.Equal("SCORE 5\nOR\nTOTAL TDs 10", shop.infoText.text);
		Assert.True(shop.selectBlocked.activeSelf);
		Get<PlayerSpawnerScript>().ShowPrevious();
		Run(0.1f);
		Get<MenuManagerScript>().SkinToMenu();
		Run(0.1f);
		Assert.Equal("Player 2", Runner.name);
		Assert.True(Get<MenuManagerScript>().mainMenuCamera.activeSelf);
	}

	/// <summary>
	/// The page before the first offers the like button. Offline it only shows an error; online,
	/// after 2.1 s, outfit 19 is unlocked, selectable and reported.
	/// </summary>
	[Fact]
	public void TheLikeButtonUnlocksTheHeroOnlineAndShowsAnErrorOffline()
	{
		Launch();
		Run(0.5f);
		Get<MenuManagerScript>().ShowSkin();
		Get<PlayerSpawnerScript>().ShowPrevious();
		Application.internetReachability = NetworkReachability.NotReachable;
		Run(0.1f);
		ShopControllerScript shop = Get<ShopControllerScript>();
		Assert.True(shop.like.activeSelf);
		shop.LikeButtonUnlock();
		Assert.True(shop.likeError.activeSelf);
		Assert.False(ObscuredPrefs.GetBool("19"));
		shop.HideLikeError();
		Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		Run(0.1f);
		shop.LikeButtonUnlock();
		Run(2.1f);
		Assert.True(ObscuredPrefs.GetBool("liked"));
		Assert.True(ObscuredPrefs.GetBool("19"));
		Assert.True(shop.select.activeSelf);
		Assert.Contains("[social] achievement YOUR_ACHIEVEMENT_ID_19", output.ToString());
	}

	/// <summary>
	/// Neither purchase is granted, so the buy error shows. Restore shows the no-connection text
	/// offline, and online it closes the pop-up without granting anything.
	/// </summary>
	[Fact]
	public void UnpaidPurchasesShowTheBuyErrorAndUnlockNothing()
	{
		Launch();
		Run(0.5f);
		IAPButtons store = Get<IAPButtons>();
		store.RemoveAds();
		Run(0.1f);
		Assert.True(store.buyErrorPopUp.errorObject.activeInHierarchy);
		Get<MenuManagerScript>().ShowSkin();
		Run(0.1f);
		store.UnlockAllCharacters();
		Assert.False(ObscuredPrefs.GetBool("no_ads"));
		Assert.False(ObscuredPrefs.GetBool("unlock_all"));
		Get<RestorePopUp>().ShowPopUp();
		Application.internetReachability = NetworkReachability.NotReachable;
		Run(0.1f);
		store.RestorePurchases();
		Assert.Equal("NO\nINTERNET\nCONNECTION", store.restoreErrorText.text);
		Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		Run(0.1f);
		store.RestorePurchases();
		Assert.False(store.restorePopUp.popUp.activeSelf);
		Assert.False(ObscuredPrefs.GetBool("no_ads"));
	}

	/// <summary>
	/// Items in the store inventory come back on restore: no_ads hides its button, and outfits 1 to
	/// 19 unlock.
	/// </summary>
	[Fact]
	public void OwnedItemsComeBackOnRestore()
	{
		Launch();
		Run(0.5f);
		Get<MenuManagerScript>().ShowSkin();
		Run(0.1f);
		StoreInventory.GiveItem(TouchdownIAPAssets.NO_ADDS_ITEM_ID, 1);
		StoreInventory.GiveItem(TouchdownIAPAssets.UNLOCK_ALL_ITEM_ID, 1);
		Get<IAPButtons>().RestorePurchases();
		Run(0.1f);
		Assert.True(ObscuredPrefs.GetBool("no_ads"));
		Assert.False(Get<IAPButtons>().removeAdsButtons[0].activeSelf);
		Assert.True(Enumerable.Range(1, 19).All(i => ObscuredPrefs.GetBool("" + i)));
		Get<PlayerSpawnerScript>().ShowPrevious();
		Run(0.1f);
		Assert.True(Get<ShopControllerScript>().select.activeSelf);
	}

	/// <summary>
	/// Each share path ends in printed output with the score 0. Exactly one screenshot must be
	/// saved, and it must start with the four-byte PNG signature.
	/// </summary>
	[Fact]
	public void TheGameOverScreenSharesAndOpensTheStorePages()
	{
		StartRun();
		Tackle();
		Get<GameController>().ShowGameOver();
		Run(0.1f);
		ShareFaceTweetRate share = Get<ShareFaceTweetRate>();
		share.ShareIntentAndroid();
		share.FacebookButton();
		share.TwitterButton();
		share.CherryPickButton();
		Run(0.2f);
		string printed = output.ToString();
		Assert.Contains("[android] android.content.Intent.putExtra(EXTRA_STREAM, android.net.Uri.parse)", printed);
		Assert.Contains("currentActivity.startActivity", printed);
		Assert.Contains("[open url] http://www.facebook.com/dialog/feed?app_id=", printed);
		Assert.Contains("[open url] http://twitter.com/intent/tweet?text=Just+scored+0", printed);
		Assert.Contains("[open url] https://play.google.com/store/apps/developer", printed);
		string png = Directory.GetFiles(Application.persistentDataPath, "*.png").Single();
		Assert.Equal(new byte[] { 137, 80, 78, 71 }, File.ReadAllBytes(png).Take(4));
		share.Rate();
		Run(0.8f);
		Assert.False(share.ratePopUp.activeSelf);
		Assert.Equal(1, Pref("rate"));
	}

	/// <summary>
	/// Results added before Host.Reset must appear on the next launch's game-over leaderboard,
	/// highest first and in capitals.
	/// </summary>
	[Fact]
	public void TheLeaderboardListsTheSavedResultsAndSignInShowsItsUI()
	{
		Launch();
		LeaderboardSerializer.GetInstance().AddResult("ann", 3);
		LeaderboardSerializer.GetInstance().AddResult("bob", 7);
		Host.Reset();
		StartRun();
		Tackle();
		Get<GameController>().ShowGameOver();
		Run(0.1f);
		Assert.Equal("1. BOB\n2. ANN\n", Get<LeaderboardUpdateScript>().nicknames.text);
		Assert.Equal("7\n3\n", Get<LeaderboardUpdateScript>().points.text);
		Assert.Contains("[social] leaderboard shown", output.ToString());
		Assert.False(GameObject.Find("AchievementsButton"));
	}

	/// <summary>
	/// At Level 4 the share-sheet line carries the score 4 and the image size.
	/// </summary>
	[Fact]
	public void TheIOSShareSendsTheScreenshotToTheShareSheet()
	{
		StartRun();
		AppSettings.Level = 4;
		Tackle();
		Get<GameController>().ShowGameOver();
		Run(0.1f);
		Get<ShareFaceTweetRate>().ShareIntentIOS();
		Run(0.1f);
		Assert.Matches(@"\[share sheet\] Touchdown Hero: Just scored 4 in Touchdown Hero!.* \(\d+ byte image\)", output.ToString());
	}

	/// <summary>
	/// DisableButton turns the button off for about three seconds. At Level 12 the pause bar sits
	/// at x -55 during the run.
	/// </summary>
	[Fact]
	public void SmallPartsRunFromTheScene()
	{
		Launch();
		Run(0.5f);
		Assert.Matches(@"\d+\.\d ms \(\d+ fps\)", GUI.labels.Single());
		Assert.True(Physics2D.GetIgnoreLayerCollision(9, 10));
		Assert.False(GameObject.Find("LeaderboardIOSButton"));
		DisableButtonForFewSeconds button = Get<DisableButtonForFewSeconds>();
		button.DisableButton();
		Assert.False(button.GetComponent<Button>().interactable);
		Run(3.1f);
		Assert.True(button.GetComponent<Button>().interactable);
		AppSettings.Level = 12;
		StartRun();
		Run(1f);
		Assert.Equal(-55f, Get<MovePauseBar>().GetComponent<RectTransform>().anchoredPosition.x);
	}
}

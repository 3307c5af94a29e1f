/*
 * Builds the game's scene in code. Build makes each object through Make, adds its components and
 * fills the public fields the scripts read. It works in groups: camera and field, runner outfits,
 * opponent templates and pools, managers, counters, menu, result screens, shop, then the
 * controllers. Later groups take objects built earlier, such as the spawner, the skin checker, the
 * connection checker and Fight, so the order matters. Build also refills Buttons, which Program's
 * press command checks before calling a method. ScreenPoint turns a world point into the screen
 * point that the down and hold commands take.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game's one scene, as the Unity editor would have saved it: its objects, their components and
/// the references between them. The art is blank.
/// </summary>
public static class TouchdownScene
{
	// The menu's touch area (hold to play) around the runner, in world units.
	public static readonly Vector2 TouchArea = new Vector2(0f, -2f);
	/// <summary>
	/// MenuBgScroller and MenuAnimationScript both get this value together with TouchArea, so the
	/// two read the same hold area and change together.
	/// </summary>
	public const float TouchDelta = 2f;
	// The button objects that the scene builds, by the method their click calls.
	public static readonly Dictionary<string, GameObject> Buttons = new Dictionary<string, GameObject>();

	/// <summary>
	/// Adds all the given component types when the object is made. Because types is a params array
	/// after optional parameters, every caller that passes types also passes parent and active.
	/// </summary>
	static GameObject Make(string name, GameObject parent = null, bool active = true, params Type[] types)
	{
		GameObject go = new GameObject(name, types);
		if (parent != null)
		{
			go.transform.parent = parent.transform;
			// Setting the parent keeps the world position, so the child is put back at its
			// parent's origin. Callers that need an offset, such as the hit colliders, set
			// localPosition after Make returns.
			go.transform.localPosition = Vector3.zero;
		}
		// Activation comes after parenting. A child made active under an inactive parent, such as
		// the shop's buttons, stays hidden until the parent is shown, and Press checks
		// activeInHierarchy for exactly that.
		go.SetActive(active);
		return go;
	}

	/// <summary>
	/// Reads transitions as trigger and target pairs. For example ("RunGame", "CameraRun",
	/// "Touchdown", "CameraTouchdown") maps RunGame to CameraRun and Touchdown to CameraTouchdown.
	/// An odd count makes the last i + 1 index past the end.
	/// </summary>
	static Animator AnimatorOn(GameObject go, string state, params string[] transitions)
	{
		Animator animator = go.AddComponent<Animator>();
		animator.state = state;
		for (int i = 0; i < transitions.Length; i += 2)
		{
			animator.transitions[transitions[i]] = transitions[i + 1];
		}
		return animator;
	}

	/// <summary>
	/// Makes an active child with a Text component, used for the screens' labels and numbers.
	/// </summary>
	static Text TextOn(string name, GameObject parent)
	{
		return Make(name, parent, true, typeof(Text)).GetComponent<Text>();
	}

	/// <summary>
	/// Reads nothing from a previous call except Buttons, which is cleared first, so a rebuild
	/// never keeps entries that point at objects of an earlier build.
	/// </summary>
	public static void Build()
	{
		Buttons.Clear();
		// Cameras and the field.
		GameObject cameraObject = Make("Main Camera", null, true, typeof(Camera));
		// The MainCamera tag is what Camera.main finds, and ScreenPoint depends on it.
		cameraObject.tag = "MainCamera";
		// The camera starts 5 units above the runner's touch area (y 3 against -2), so the runner
		// shows below the screen's middle. z -10 keeps the camera in front of every object built
		// here.
		cameraObject.transform.position = new Vector3(0f, 3f, -10f);
		AnimatorOn(cameraObject, "CameraMenu", "RunGame", "CameraRun", "Touchdown", "CameraTouchdown");
		cameraObject.AddComponent<CameraFollowScript>();
		cameraObject.AddComponent<DebugCamraMove>().speed = 2f;
		cameraObject.AddComponent<PlayerIdleMoveScript>().speed = 4f;
		cameraObject.AddComponent<CameraDeathCenterScript>();
		cameraObject.AddComponent<GizmosCameraScript>();

		// CameraDeathCenterScript looks this object up by the name "Fight", so renaming it breaks
		// the tackle close-up.
		GameObject fight = Make("Fight", null, true, typeof(FightAnimationScript));
		// Parked 100 units below the field, away from play, until a tackle uses it.
		fight.transform.position = new Vector3(0f, -100f, -2f);

		GameObject field = Make("Field", null, true, typeof(BackgroundSizeScript), typeof(OpponentSpawnScript), typeof(IgnoreCollisionScript));
		// The spawner reads the field's size script on the same object; its GetPosition turns
		// fractions of width and height into world points.
		field.GetComponent<OpponentSpawnScript>().sizeScript = field.GetComponent<BackgroundSizeScript>();
		MenuBgScroller scroller = Make("MenuBackground", null, true, typeof(Renderer), typeof(MenuBgScroller)).GetComponent<MenuBgScroller>();
		scroller.touchPos = TouchArea;
		scroller.delta = TouchDelta;
		scroller.speed = 0.002f;

		// The twenty runner outfits; the spawner shows one of them.
		PlayerSpawnerScript spawner = Make("Players", null, true, typeof(PlayerSpawnerScript)).GetComponent<PlayerSpawnerScript>();
		// PlayerSpawnerScript indexes this array by actualPlayer. Index 20, the unlock-all page,
		// is not below Length, so it falls back to players[0]. The 20 outfits match the 20 entries
		// in SkinsUnlockChecker and the 20 achievements GameCenterController reports.
		spawner.players = new GameObject[20];
		for (int i = 0; i < 20; i++)
		{
			// Every outfit is a child of Players. Show lists only the objects at most one level
			// under that root, so each runner's colliders are left out.
			GameObject player = Make("Player " + i, spawner.gameObject, true, typeof(SpriteRenderer), typeof(Invincibility));
			// Set after Make, which had put the runner at the Players origin. Each outfit starts
			// at the touch area with z -1, in front of the field's z 0.
			player.transform.position = new Vector3(TouchArea.x, TouchArea.y, -1f);
			Animator animator = AnimatorOn(player, "PlayerIdle", "StartRun", "PlayerRunAnimation");
			PlayerControllerScript controller = player.AddComponent<PlayerControllerScript>();
			controller.speed = 10f;
			controller.shiftTouch = new Vector2(0f, 4f);
			GameObject trigger = Make("GameOverTrigger", player, true, typeof(CircleCollider2D), typeof(GizmosColliders2DScript));
			trigger.tag = "Player";
			trigger.GetComponent<CircleCollider2D>().radius = 0.4f;
			PlayerGameOverTriggerScript gameOver = trigger.AddComponent<PlayerGameOverTriggerScript>();
			gameOver.playerAnimator = animator;
			gameOver.fightAnimation = fight;
			// Offsets are local to the runner. HitLeft is 0.8 left and 0.5 ahead, and HitRight
			// mirrors it.
			GameObject hitLeft = Make("HitLeft", player, true, typeof(CircleCollider2D), typeof(PlayerHitLeftScript));
			hitLeft.transform.localPosition = new Vector3(-0.8f, 0.5f, 0f);
			hitLeft.GetComponent<PlayerHitLeftScript>().playerAnimator = animator;
			GameObject hitRight = Make("HitRight", player, true, typeof(CircleCollider2D), typeof(PlayerHitRightScript));
			hitRight.transform.localPosition = new Vector3(0.8f, 0.5f, 0f);
			hitRight.GetComponent<PlayerHitRightScript>().playerAnimator = animator;
			GameObject push = Make("PushSpinLeft", player, true, typeof(CircleCollider2D), typeof(PlayerPushSpinLeftScript));
			// PushSpinLeft sits 1.2 units ahead, along +y, the direction BackgroundSizeScript
			// takes as along the field.
			push.transform.localPosition = new Vector3(0f, 1.2f, 0f);
			push.GetComponent<PlayerPushSpinLeftScript>().playerAnimator = animator;
			foreach (GameObject part in new[] { trigger, hitLeft, hitRight, push })
			{
				// Layers are set by number: the runner's parts on 8, opponents on 13 and their
				// jump zones on 14. Any rule keyed on these numbers must change with them.
				part.layer = 8;
			}
			spawner.players[i] = player;
		}

		// Opponent prefabs, eight of each size, and their pools.
		EnemyPoolerScript pool = Make("EnemyPool", null, true, typeof(EnemyPoolerScript)).GetComponent<EnemyPoolerScript>();
		EnemyBigPoolerScript bigPool = Make("EnemyBigPool", null, true, typeof(EnemyBigPoolerScript)).GetComponent<EnemyBigPoolerScript>();
		pool.pooledTypes = new GameObject[8];
		bigPool.pooledTypes = new GameObject[8];
		// One loop fills both pools. i 0 to 7 are small and 8 to 15 big, and i % 8 picks the slot;
		// for example i = 10 gives "Big Opponent 2" in bigPool.pooledTypes[2].
		for (int i = 0; i < 16; i++)
		{
			bool isBig = i >= 8;
			// Opponents are created inactive, so these templates never show up in the scene until
			// something activates or copies them.
			GameObject opponent = Make((isBig ? "Big Opponent " : "Opponent ") + i % 8, null, false, typeof(SpriteRenderer), typeof(CircleCollider2D));
			// Show counts objects tagged Enemy as the opponents on the field.
			opponent.tag = "Enemy";
			opponent.layer = 13;
			// Big opponents get a wider circle (0.7 against 0.5) and a lower speed (2.5 against
			// 3).
			opponent.GetComponent<CircleCollider2D>().radius = isBig ? 0.7f : 0.5f;
			opponent.AddComponent<IsOpponentBig>().isBig = isBig;
			OpponentControllScript control = opponent.AddComponent<OpponentControllScript>();
			control.speed = isBig ? 2.5f : 3f;
			control.animator = AnimatorOn(opponent, "OpponentRun", "Jump", "OpponentJump");
			// The jump zone is a 2.5 radius circle centred on its opponent, on its own layer.
			GameObject zone = Make("JumpZone", opponent, true, typeof(CircleCollider2D));
			zone.layer = 14;
			zone.GetComponent<CircleCollider2D>().radius = 2.5f;
			OpponentJumpScript jump = zone.AddComponent<OpponentJumpScript>();
			// Shadow is made active under its inactive opponent, so it appears only when the
			// opponent does.
			jump.shadow = Make("Shadow", opponent);
			jump.opponentAnimator = control.animator;
			jump.controlScript = control;
			jump.isBig = isBig;
			(isBig ? bigPool.pooledTypes : pool.pooledTypes)[i % 8] = opponent;
		}

		// Managers; the music and the leaderboard survive reloads.
		GameObject music = Make("Music", null, true, typeof(DontDestroy), typeof(SoundManagerScript));
		// The sound sources are children of Music, and Show leaves the Music root out of its list.
		SoundManagerScript sound = music.GetComponent<SoundManagerScript>();
		sound.menuTheme = Make("MenuTheme", music, true, typeof(AudioSource)).GetComponent<AudioSource>();
		sound.crowd = Make("Crowd", music, true, typeof(AudioSource)).GetComponent<AudioSource>();
		sound.crowdAction = Make("CrowdAction", music, true, typeof(AudioSource)).GetComponent<AudioSource>();
		sound.touchdown = Make("Touchdown", music, true, typeof(AudioSource)).GetComponent<AudioSource>();
		sound.gameOver = Make("GameOver", music, true, typeof(AudioSource)).GetComponent<AudioSource>();
		sound.wooBooDoo = Make("WooBooDoo", music, true, typeof(AudioSource)).GetComponent<AudioSource>();
		sound.collision1 = Make("Collision1", music, true, typeof(AudioSource)).GetComponent<AudioSource>();
		sound.collision2 = Make("Collision2", music, true, typeof(AudioSource)).GetComponent<AudioSource>();
		Make("LeaderboardData", null, true, typeof(DontDestroy2), typeof(LeaderboardSerializer), typeof(GameCenterLogin));

		// One object carries the shared managers. skinChecker, internet and gameCenter are handed
		// to the screens below, so they must be built before them.
		GameObject managers = Make("Managers", null, true, typeof(SkinsUnlockChecker), typeof(CheckInternetConnection), typeof(GameCenterController), typeof(FirstLaunch), typeof(FPSDisplay), typeof(DebugLog));
		SkinsUnlockChecker skinChecker = managers.GetComponent<SkinsUnlockChecker>();
		CheckInternetConnection internet = managers.GetComponent<CheckInternetConnection>();
		GameCenterController gameCenter = managers.GetComponent<GameCenterController>();
		managers.GetComponent<FirstLaunch>().skinChecker = skinChecker;

		// The slow-time dim and the pause counter.
		GameObject fade = Make("Fade", null, true, typeof(SceneFadeInOutScript));
		// Dim starts hidden; SceneFadeInOutScript.FadeIn shows it and slows time, and FadeOut
		// hides it again.
		fade.GetComponent<SceneFadeInOutScript>().dim = Make("Dim", fade, false, typeof(Image));
		// The counter container is shared by PauseTimerScript and by GameController as
		// touchdownCounterPauseCamera.
		GameObject counterCamera = Make("TouchdownCamera");
		// This Score sprite number becomes GameController.scoreText1 further down.
		GameObject score = Make("Score", counterCamera, true, typeof(SpriteFont), typeof(InfoUpdateScript));
		GameObject counter = Make("Counter", counterCamera, true, typeof(RectTransform));
		Make("Bar", counter, true, typeof(RectTransform), typeof(Image), typeof(PauseCounterAnimationScript));
		Make("PauseBar", counterCamera, true, typeof(RectTransform), typeof(MovePauseBar));
		PauseTimerScript pauseTimer = Make("PauseTimer", null, true, typeof(PauseTimerScript), typeof(CustomTimer)).GetComponent<PauseTimerScript>();
		pauseTimer.counterCamera = counterCamera;
		// The timer sits on the same object as PauseTimerScript.
		pauseTimer.timer = pauseTimer.GetComponent<CustomTimer>();

		GameObject touchdownInfo = Make("TouchdownInfo");
		// This count becomes GameController.scoreText2, alongside touchdownInfo itself.
		GameObject infoCount = Make("Count", touchdownInfo, true, typeof(SpriteFont), typeof(InfoUpdateScript));
		Make("Image", touchdownInfo);
		Make("Confetti", touchdownInfo);

		// Menu.
		GameObject mainMenu = Make("MainMenu");
		GameObject menu = Make("Menu", mainMenu, true, typeof(MenuAnimationScript), typeof(LoadingScript));
		MenuAnimationScript menuAnimation = menu.GetComponent<MenuAnimationScript>();
		// The menu animation reads the same area and delta as the menu background scroller.
		menuAnimation.touchPos = TouchArea;
		menuAnimation.delta = TouchDelta;
		// All menu items share one animation: Shown, then Hidden on the Start trigger.
		menuAnimation.logo = AnimatorOn(Make("Logo", mainMenu), "Shown", "Start", "Hidden");
		GameObject leaderboardButton = Make("LeaderboardButton", mainMenu, true, typeof(DisableForIOS));
		menuAnimation.leaderboard = AnimatorOn(leaderboardButton, "Shown", "Start", "Hidden");
		menuAnimation.leaderboardIOS = AnimatorOn(Make("LeaderboardIOSButton", mainMenu, true, typeof(DisableForAndroid)), "Shown", "Start", "Hidden");
		GameObject skinButton = Make("SkinButton", mainMenu, true, typeof(NewSkinMenuButton));
		menuAnimation.skin = AnimatorOn(skinButton, "Shown", "Start", "Hidden");
		// The key is the method Press calls. SkinButton has no Button component, so only its
		// visibility decides whether press answers.
		Buttons["MenuManagerScript.ShowSkin"] = skinButton;
		// The new-outfit badge starts hidden.
		skinButton.GetComponent<NewSkinMenuButton>().newSprite = Make("NewSkinBadge", skinButton, false);
		// HoldToPlay starts hidden and is also handed to LoadingScript below.
		GameObject holdToPlay = Make("HoldToPlay", mainMenu, false, typeof(HoldToPlayRestarted));
		menuAnimation.holdToPlay = AnimatorOn(holdToPlay, "Shown", "Start", "Hidden");
		// RemoveAdsButton has a Button, so Press also requires it to be interactable. The store
		// receives it as its only removeAdsButtons entry.
		GameObject removeAdsButton = Make("RemoveAdsButton", mainMenu, true, typeof(RemoveButton), typeof(Button), typeof(DisableButtonForFewSeconds));
		menuAnimation.removeAds = AnimatorOn(removeAdsButton, "Shown", "Start", "Hidden");
		Buttons["IAPButtons.RemoveAds"] = removeAdsButton;
		Make("AchievementsButton", mainMenu, true, typeof(AchievementsButton));
		LoadingScript loading = menu.GetComponent<LoadingScript>();
		loading.Loading = Make("Loading", mainMenu);
		loading.HoldToPlay = holdToPlay;
		// Tutorial starts hidden and is shared by GameController and MenuManagerScript.
		GameObject tutorial = Make("Tutorial", null, false);

		// Tackled, escape and game-over screens.
		GameObject tackled = Make("Tackled", null, false);
		GameObject escape = Make("EscapePopUp", null, false);
		// The result screens start hidden. GameOver carries five components that read the Text and
		// child objects made just below.
		GameObject gameOverScreen = Make("GameOver", null, false, typeof(GameOverUpdateScript), typeof(ShareFaceTweetRate), typeof(IOSShare), typeof(LeaderboardUpdateScript), typeof(NoInternetError));
		GameOverUpdateScript gameOverUpdate = gameOverScreen.GetComponent<GameOverUpdateScript>();
		// Both GameOver and Shop have children named "Best" and "Score"-like labels; only their
		// parents tell them apart.
		gameOverUpdate.best = TextOn("Best", gameOverScreen);
		gameOverUpdate.actual = TextOn("Score", gameOverScreen);
		gameOverUpdate.newBest = Make("NewBest", gameOverScreen, false);
		gameOverUpdate.skinChecker = skinChecker;
		gameOverUpdate.gameCenterController = gameCenter;
		ShareFaceTweetRate share = gameOverScreen.GetComponent<ShareFaceTweetRate>();
		share.internetConnection = internet;
		share.ratePopUp = Make("RatePopUp", gameOverScreen, false, typeof(RectTransform), typeof(Image));
		share.androidShare = Make("AndroidShare", gameOverScreen);
		share.iOSShare = Make("IOSShare", gameOverScreen);
		LeaderboardUpdateScript leaderboard = gameOverScreen.GetComponent<LeaderboardUpdateScript>();
		leaderboard.nicknames = TextOn("Nicknames", gameOverScreen);
		leaderboard.points = TextOn("Points", gameOverScreen);
		NoInternetError noInternet = gameOverScreen.GetComponent<NoInternetError>();
		// This pop-up hangs under MainMenu, though its component sits on GameOver, so it can show
		// over the menu.
		noInternet.internetErrorPopUp = Make("NoInternet", mainMenu, false);
		noInternet.internetErrorPopUpGameOver = Make("NoInternetGameOver", gameOverScreen, false);

		// The outfit shop.
		GameObject shopScreen = Make("Shop", null, false, typeof(ShopControllerScript), typeof(RestorePopUp));
		ShopControllerScript shop = shopScreen.GetComponent<ShopControllerScript>();
		shop.skinChecker = skinChecker;
		shop.newSkinOnButton = Make("NewSkinOnButton", shopScreen);
		shop.back = Make("Back", shopScreen);
		shop.backBlocked = Make("BackBlocked", shopScreen);
		shop.foreward = Make("Foreward", shopScreen);
		shop.forewardBlocked = Make("ForewardBlocked", shopScreen);
		shop.unlock = Make("Unlock", shopScreen);
		shop.select = Make("Select", shopScreen);
		shop.selectBlocked = Make("SelectBlocked", shopScreen);
		shop.like = Make("Like", shopScreen);
		shop.newSkin = Make("NewSkin", shopScreen, false);
		shop.restoreFlag = Make("RestoreFlag", shopScreen);
		shop.restorePopUp = Make("RestorePopUp", shopScreen);
		shop.total = TextOn("Total", shopScreen);
		shop.best = TextOn("Best", shopScreen);
		shop.infoText = TextOn("Info", shopScreen);
		shop.nameText = TextOn("Name", shopScreen);
		shop.spawnerScript = spawner;
		shop.gameCenterController = gameCenter;
		shop.internetConnection = internet;
		shop.likeError = Make("LikeError", shopScreen, false);
		// RestorePopUp's popUp and shop.restorePopUp are the same object.
		shopScreen.GetComponent<RestorePopUp>().popUp = shop.restorePopUp;
		// None of these shop buttons has a Button component, so press answers them only while the
		// shop is shown.
		Buttons["PlayerSpawnerScript.ShowNext"] = shop.foreward;
		Buttons["PlayerSpawnerScript.ShowPrevious"] = shop.back;
		Buttons["MenuManagerScript.SkinToMenu"] = shop.select;
		Buttons["ShopControllerScript.LikeButtonUnlock"] = shop.like;
		Buttons["IAPButtons.UnlockAllCharacters"] = shop.unlock;
		Buttons["RestorePopUp.ShowPopUp"] = shop.restoreFlag;
		// The buy-error holder is active at the root, and its BuyError child is active too.
		GameObject buyError = Make("BuyErrorPopUp", null, true, typeof(ShowBuyErrorPopUp));
		buyError.GetComponent<ShowBuyErrorPopUp>().errorObject = Make("BuyError", buyError);

		// The store takes the remove-ads button, the connection checker, the restore pop-up, the
		// skin checker and the buy-error pop-up.
		IAPButtons store = Make("Store", null, true, typeof(IAPButtons)).GetComponent<IAPButtons>();
		store.removeAdsButtons = new[] { removeAdsButton };
		store.internetConnection = internet;
		store.restoreErrorText = TextOn("RestoreError", shop.restorePopUp);
		store.restorePopUp = shopScreen.GetComponent<RestorePopUp>();
		store.skinChecker = skinChecker;
		store.buyErrorPopUp = buyError.GetComponent<ShowBuyErrorPopUp>();

		// GameController receives the screens it switches between, the two score counters and
		// Fight.
		GameController game = Make("GameController", null, true, typeof(GameController)).GetComponent<GameController>();
		game.playerSpawner = spawner;
		game.escapeCanvas = escape;
		game.tackled = tackled;
		game.gameOverCamera = gameOverScreen;
		game.touchdownCounterPauseCamera = counterCamera;
		game.scoreText1 = score.GetComponent<InfoUpdateScript>();
		game.scoreText2 = infoCount.GetComponent<InfoUpdateScript>();
		game.touchdownInfo = touchdownInfo;
		game.fightAnimation = fight;
		game.tutorialAnim = tutorial;

		MenuManagerScript menuManager = Make("MenuManager", null, true, typeof(MenuManagerScript), typeof(AdVungleController), typeof(AdHeyzapController)).GetComponent<MenuManagerScript>();
		menuManager.shopPanel = shopScreen;
		menuManager.mainMenuCamera = mainMenu;
		menuManager.gameOverCamera = gameOverScreen;
		// shopPanel and skinCamera are the same object.
		menuManager.skinCamera = shopScreen;
		menuManager.tackledCanvas = tackled;
		menuManager.tutorialAnim = tutorial;
		menuManager.skinChecker = skinChecker;
		menuManager.adVungleController = menuManager.GetComponent<AdVungleController>();
		menuManager.adHeyzapController = menuManager.GetComponent<AdHeyzapController>();
		menuManager.playerSpawner = spawner;
	}

	// Screen point of a world point, seen through the main camera.
	public static Vector2 ScreenPoint(Vector2 world)
	{
		// Worked example: on a 600-pixel-high screen with orthographic size 5, unit is 60 pixels
		// per world unit. With the camera at (0, 3), world y -2 maps to 300 + (-5 × 60) = 0, the
		// bottom edge. x uses the same unit, so shapes keep their proportions, and a zoom by
		// CameraDeathCenterScript changes the result.
		Camera camera = Camera.main;
		float unit = Screen.height / (2f * camera.orthographicSize);
		return new Vector2(Screen.width / 2f + (world.x - camera.transform.position.x) * unit, Screen.height / 2f + (world.y - camera.transform.position.y) * unit);
	}
}

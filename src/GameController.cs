/*
 * Drives the play scene by polling AppSettings flags every frame: game start, tackle, touchdown,
 * rewarded video and the Escape key. Each handler reacts through delayed Invoke calls or a
 * coroutine that switch cameras and UI objects on and off. The touchdown count starts from
 * AppSettings.Level and is written back on every touchdown. Some handlers, such as HandleTackled,
 * queue a new Invoke on every frame their flag stays true.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class GameController : MonoBehaviour
{

	public PlayerSpawnerScript playerSpawner;

	private bool isStarted = false;
	private int touchdownCount;

	private Animator cameraAnimator;


	private GameObject player;
	public GameObject escapeCanvas;
	public GameObject tackled;
	public GameObject gameOverCamera;
	public GameObject touchdownCounterPauseCamera;

	public InfoUpdateScript scoreText1;
	public InfoUpdateScript scoreText2;

	public GameObject touchdownInfo;
	private GameObject infoCount;
	private GameObject infoImage;
	private GameObject infoConfetti;

	public GameObject fightAnimation;
	public GameObject tutorialAnim;

	private float quitEnableTime;

	void Awake()
	{
		cameraAnimator = Camera.main.GetComponent<Animator>();
	}

	// Use this for initialization
	void Start()
	{
		touchdownInfo.SetActive(false);
		// Children 0, 1 and 2 of touchdownInfo must be the count, the image and the confetti, in
		// that order.
		infoCount = touchdownInfo.transform.GetChild(0).gameObject;
		infoImage = touchdownInfo.transform.GetChild(1).gameObject;
		infoConfetti = touchdownInfo.transform.GetChild(2).gameObject;
		// Continues from the stored level, so with 4 touchdowns stored the next touchdown makes 5.
		touchdownCount = AppSettings.Level;

		SoundManagerScript.GetInstance().StopCrowd();
		SoundManagerScript.GetInstance().PlayMenuTheme();
	}

	// Update is called once per frame
	void Update()
	{
		// While this flag stays set, a new delayed restart is queued every frame until
		// RestartLevel2 clears it.
		if (AppSettings.WatchedRewardedVideo)
			RestartLevel();
		HandleTackled();
		HandleTouchdownCounter();
		HandleTouchdownInfo();
		HandleBackButton();
	}

	private void HandleTouchdownInfo()
	{
		if (AppSettings.ShowTouchdownInfo)
		{
			// Clearing the flag first makes each request trigger exactly one touchdown, 0.1 s
			// later.
			AppSettings.ShowTouchdownInfo = false;
			Invoke("Touchdown", 0.1f);
		}
	}

	private void HandleBackButton()
	{

		Invoke("BackButton", 0f);
	}

	void HandleTackled()
	{
		if (AppSettings.IsGameOver)
		{
			// After a restarted level, a tackle shows game over after 1.5 s. Otherwise slow time
			// is turned off and the tackled screen appears after 0.5 s.
			if (AppSettings.IsLevelRestarted)
			{
				Invoke("ShowGameOver", 1.5f);
			}
			else
			{
				AppSettings.CanSlowTime = false;
				Invoke("DelayedTackledScreen", 0.5f);
			}
		}
	}

	private void DelayedTackledScreen()
	{
		tackled.SetActive(true);
	}

	void HandleGameOver()
	{

	}

	void HandleTouchdownCounter()
	{
		// isStarted makes the start block run only once. Nothing in this class resets it.
		if (!isStarted)
		{
			if (AppSettings.IsGameStarted)
			{
				Invoke("StartObj", 0.75f);

				isStarted = true;
				AppSettings.IsLoadingFinished = false;
				tutorialAnim.SetActive(false);
				// Adds one to the persisted count of games played.
				CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("gamesplayed", CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("gamesplayed") + 1);
			}
			else
			{
				touchdownCounterPauseCamera.SetActive(false);
			}

			// This runs after the else branch in the same frame, so a restarted level keeps the
			// pause camera active before the game starts.
			if (AppSettings.IsLevelRestarted)
			{
				touchdownCounterPauseCamera.SetActive(true);
			}
		}
	}

	private void StartObj()
	{
		touchdownCounterPauseCamera.SetActive(true);
	}

	/// <summary>
	/// From game over or the shop, Escape restarts the game. With the menu open it quits, but only
	/// 0.25 s after the menu opened, so the same held key cannot open the menu and quit at once.
	/// Otherwise it opens the menu and freezes time.
	/// </summary>
	void BackButton()
	{
		if (Input.GetKey(KeyCode.Escape))
		{
			if (AppSettings.IsGameOver || AppSettings.IsInShop)
			{
				AppSettings.RestartGame();
				Debug.Log("BackButton isGameOver restarting game");
			}
			else if (AppSettings.isEscapeMenu)
			{
				Debug.Log("BackButton isEscapeMenu");
				if (Time.realtimeSinceStartup > quitEnableTime)
				{
					QuitGame();
					Debug.Log("BackButton isEscapeMenu quiting game");
				}
			}
			else
			{
				quitEnableTime = Time.realtimeSinceStartup + 0.25f;
				AppSettings.isEscapeMenu = true;
				escapeCanvas.SetActive(true);
				Time.timeScale = 0f;
				Debug.Log("BackButton else showing pop up");
			}
		}
	}

	public void QuitGame()
	{
		Debug.Log("Quitting Touchdown Hero");
		AppSettings.QuitGame();
	}

	/// <summary>
	/// Undoes the menu opening: clears the flag, hides the canvas and restores normal time.
	/// </summary>
	public void HideEscapePopUp()
	{
		AppSettings.isEscapeMenu = false;
		escapeCanvas.SetActive(false);
		Time.timeScale = 1f;
		Debug.Log(" hiding pop up");
	}

	public void RestartGame()
	{
		Invoke("Restart", 0.5f);
	}

	public void RestartLevel()
	{
		Invoke("RestartLevel2", 0.5f);
	}

	public void ShowGameOver()
	{
		gameOverCamera.SetActive(true);
	}

	void Restart()
	{
		AppSettings.RestartGame();
	}

	void RestartLevel2()
	{
		AppSettings.WatchedRewardedVideo = false;
		Debug.Log("restart_level");
		AppSettings.RestartLevel();
	}

	/// <summary>
	/// Opens this app's page in the Android store app.
	/// </summary>
	public void RunRateURL()
	{
		var package = "com.quarator.uptheblood";
		Application.OpenURL("market://details?id=" + package);
	}

	private void Touchdown()
	{
		SoundManagerScript.GetInstance().PlayCrowdAction();
		StartCoroutine("ShowTouchdown");
		// CancelInvoke drops every pending Invoke on this component, including any queued tackle,
		// restart or back-button calls.
		CancelInvoke();
	}

	/// <summary>
	/// The flag and count rise and both score texts refresh while the touchdown camera animation
	/// plays with the info shown. After 1 s the flag clears and the image hides. Then 0.25 s later
	/// the pause camera returns, and the info hides just after. WaitForSeconds uses scaled time, so
	/// these steps wait while timeScale is 0.
	/// </summary>
	private IEnumerator ShowTouchdown()
	{
		AppSettings.IsTouchdown = true;
		touchdownCount++;

		AppSettings.Level = touchdownCount;
		scoreText1.UpdateText();
		scoreText2.UpdateText();

		touchdownCounterPauseCamera.SetActive(false);
		cameraAnimator.SetTrigger("Touchdown");
		touchdownInfo.SetActive(true);
		infoConfetti.SetActive(true);
		infoImage.SetActive(true);
		infoCount.SetActive(true);

		scoreText2.UpdateText();
		SoundManagerScript.GetInstance().PlayTouchdown();
		yield return new WaitForSeconds(1f);
		AppSettings.IsTouchdown = false;

		infoImage.SetActive(false);
		yield return new WaitForSeconds(0.25f);

		touchdownCounterPauseCamera.SetActive(true);
		yield return new WaitForSeconds(0.01f);
		touchdownInfo.SetActive(false);
	}
}

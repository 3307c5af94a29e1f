/*
 * Switches between the main-menu, game-over and skin-shop cameras and keeps the matching
 * AppSettings flags in step. Start opens the shop if AppSettings.IsShopNeeded was set before the
 * scene loaded, and otherwise opens the main menu. GameOverToSkin sets that flag and restarts the
 * game. SkinToMenu saves the chosen skin and sets IsRestartNeeded, so ShowMainMenu calls
 * AppSettings.RestartGame. When a level loads, an interstitial ad may be shown unless ads were
 * removed.
 */
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;

public class MenuManagerScript : MonoBehaviour
{

    public GameObject shopPanel;

    public GameObject mainMenuCamera;
    public GameObject gameOverCamera;
    public GameObject skinCamera;
    public GameObject tackledCanvas;

    public GameObject tutorialAnim;

    //external controllers
    public SkinsUnlockChecker skinChecker;
    public AdVungleController adVungleController;
    public AdHeyzapController adHeyzapController;
    public PlayerSpawnerScript playerSpawner;

    public static bool IsMainMenu;
    /// <summary>
    /// Set by SkinToMenu so that the next ShowMainMenu restarts the game; ShowMainMenu clears it
    /// again.
    /// </summary>
    public static bool IsRestartNeeded;
    public static MenuManagerScript instance;

    void Awake()
    {
        instance = this;
    }

    // Use this for initialization
    void Start()
    {
        AppSettings.IsInShop = false;
        if (AppSettings.IsShopNeeded)
        {
            ShowSkin();
        }
        else
        {
            ShowMainMenu();
        }
    }

    void OnLevelWasLoaded()
    {
        bool is_no_ads = ObscuredPrefs.GetBool("no_ads", false);
        if (!is_no_ads)
        {
            // An ad is shown only when the stored gamesToAd count reaches 5 and this is not a
            // first launch. The counter resets only when an ad actually shows, trying Unity Ads
            // first and then the Heyzap interstitial.
            if (ObscuredPrefs.GetInt("gamesToAd") >= 5 && AppSettings.IsNotFirstLaunch)
            {
                if (UnityAdsHelper.isReady(null))
                {
                    UnityAdsHelper.ShowAd();
                    ObscuredPrefs.SetInt("gamesToAd", 0);
                }
                else if(HZInterstitialAd.isAvailable("default"))
                {
                    HZInterstitialAd.show("default");
                    ObscuredPrefs.SetInt("gamesToAd", 0);
                }
            }
        }
    }

    public void ShowMainMenu()
    {
        tutorialAnim.SetActive(true);
        // A restart runs if the game ended or a return from the shop asked for one, before the
        // cameras are switched.
        if (AppSettings.IsGameOver || IsRestartNeeded)
        {
            AppSettings.RestartGame();
        }
        mainMenuCamera.SetActive(true);
        gameOverCamera.SetActive(false);
        skinCamera.SetActive(false);
        AppSettings.IsShopNeeded = false;
        IsMainMenu = true;
        IsRestartNeeded = false;
    }

    public void ShowVungleNormalAd()
    {
        if (!ObscuredPrefs.GetBool("no_ads"))
        {
            adVungleController.ShowVungleAd();
            Debug.Log("Showing vungle normal ad every 3 games");
        }
        else
        {
            Debug.Log("REMOVE ADS IS ON and the ad is not shown");
        }
    }

    void Skin()
    {
        ShowSkin();
    }

    public void ShowSkin()
    {
        IsMainMenu = false;
        tutorialAnim.SetActive(false);
        AppSettings.IsInShop = true;
        mainMenuCamera.SetActive(false);
        gameOverCamera.SetActive(false);
        skinCamera.SetActive(true);
        tackledCanvas.SetActive(false);
        Debug.Log("opening shop");
        // Without unlock_all, ActualPlayerSkin becomes 20 and the spawner index is set to 19
        // before ShowNext is called.
        if (!ObscuredPrefs.GetBool("unlock_all"))
        {
            AppSettings.ActualPlayerSkin = 20;
            playerSpawner.actualPlayer = 19;
            playerSpawner.ShowNext();
        }
    }

    public void SkinToMenu()
    {
        //controls preferences saver
        ObscuredPrefs.SetInt("currentSkin", AppSettings.ActualPlayerSkin);
        // The skin is saved before ShowMainMenu runs the restart requested through
        // IsRestartNeeded.
        ObscuredPrefs.Save();
        IsRestartNeeded = true;
        skinChecker.ResetIsNew();
        ShowMainMenu();
    }

    public void GameOverToSkin()
    {
        AppSettings.IsShopNeeded = true;
        AppSettings.RestartGame();
    }
}

/*
 * Runs the end-of-game share and rate UI. OnEnable takes the score and uses stored prefs to decide
 * whether the rate pop-up shows. Button handlers delay their work through Invoke, then open
 * Facebook or Twitter web dialogs with escaped queries, open store pages, or capture the screen as
 * a PNG for an Android share chooser. The rate buttons store the player's choice in ObscuredPrefs
 * and slide the pop-up away; DisableRatePopUp then hides it and restores its image and position.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using System.Collections;
using System.IO;
using System;

public class ShareFaceTweetRate : MonoBehaviour
{
    //--------------------------------------------
    private const string FACEBOOK_APP_ID = "YOUR_FACEBOOK_APP_ID";
    //--------------------------------------------
    private const string FACEBOOK_URL = "http://www.facebook.com/dialog/feed";
    /// <summary>
    /// Receives the tweet text as ?text= and the language as &amp;lang=, both escaped in
    /// ShareToTwitter.
    /// </summary>
    private const string TWITTER_ADDRESS = "http://twitter.com/intent/tweet";
    //--------------------------------------------
    private const string TWEET_LANGUAGE = "en";
    //--------------------------------------------
    public CheckInternetConnection internetConnection;
    /// <summary>
    /// Needs both a RectTransform and an Image, which Start, TweenAway and DisableRatePopUp read.
    /// </summary>
    public GameObject ratePopUp;
    public GameObject androidShare;
    public GameObject iOSShare;
    //--------------------------------------------
    public int score = 0;
    //--------------------------------------------
    private RectTransform rateRectTransform;
    /// <summary>
    /// The anchored position captured in Start. DisableRatePopUp puts it back after the tween has
    /// moved the pop-up away.
    /// </summary>
    private Vector2 ratePosition;
    //--------------------------------------------
    private bool isProcessing;

    void Start()
    {
        rateRectTransform = ratePopUp.GetComponent<RectTransform>();
        ratePosition = rateRectTransform.anchoredPosition;
    }

    void OnEnable()
    {
        // The score is copied once per enable, so later changes to the level show only after the
        // object is enabled again.
        score = AppSettings.Level;
        // The Android share object is shown and the iOS one hidden on every enable, whatever the
        // platform.
        androidShare.SetActive(true);
        iOSShare.SetActive(false);


        // Without a connection, the rate pop-up keeps whatever active state it already had.
        if (internetConnection.internetConnection)
        {
            // The pop-up shows once gamesToRate reaches 5. For example, 4 keeps it hidden and 5
            // shows it.
            if (ObscuredPrefs.GetInt("gamesToRate") >= 5)
            {
                ratePopUp.SetActive(true);
            }
            else
            {
                ratePopUp.SetActive(false);
            }

            // A stored choice of 1 (Rate) or 3 (NeverRate) hides the pop-up even past the
            // threshold. 2 (RateLater) does not, but RateLater resets gamesToRate to 0.
            if (ObscuredPrefs.GetInt("rate") == 1 || ObscuredPrefs.GetInt("rate") == 3)
            {
                ratePopUp.SetActive(false);
            }
        }
    }
    //--------------------------------------------
    //--------------------------------------------
    //--------------------------------------------
    public void ShareIntentAndroid()
    {
        Debug.Log("Starting share intent android button");
        // Invoke finds the method by its name string after 0.1 s. Renaming ShareIntentAndroid2
        // without updating this string stops the share.
        Invoke("ShareIntentAndroid2", 0.1f);
    }
    //--------------------------------------------
    //--------------------------------------------
    //--------------------------------------------
    private void ShareIntentAndroid2()
    {
        StartCoroutine(ShareScreenshot());
    }
    //--------------------------------------------
    //--------------------------------------------
    //--------------------------------------------
    public void ShareIntentIOS()
    {
        Debug.Log("Starting share intent IOS button");
        // Needs an IOSShare component on this same object. The coroutine runs on this component,
        // so deactivating this object stops it.
        StartCoroutine(GetComponent<IOSShare>().ShareScreenshot());
    }

    //--------------------------------------------
    //--------------------------------------------
    //--------------------------------------------
    public void CherryPickButton()
    {
        Invoke("CherryPickButton2", 0.1f);
    }
    //--------------------------------------------
    //--------------------------------------------
    //--------------------------------------------
    private void CherryPickButton2()
    {

        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
    }
    //--------------------------------------------
    //--------------------------------------------
    //--------------------------------------------
    public void FacebookButton()
    {
        Invoke("FacebookButton2", 0.1f);
    }
    //--------------------------------------------
    //--------------------------------------------
    //--------------------------------------------
    private void FacebookButton2()
    {
        string linkParameter = "http://touchdownhero.example";
        string nameParameter = "Touchdown Hero";
        // With a score of 42, this gives "Just scored 42 in Touchdown Hero! Beat that! ".
        string captionParameter = "Just scored " + score + " in Touchdown Hero! Beat that! ";
        string descriptionParameter = "http://touchdownhero.example #nfl #superbowl #touchdown #football #mobilegame";
        string pictureParameter = "http://touchdownhero.example/share.png";
        string redirectParameter = "http://www.facebook.com/";

        ShareToFacebook(linkParameter, nameParameter, captionParameter, descriptionParameter, pictureParameter, redirectParameter);
    }
    //--------------------------------------------
    //--------------------------------------------
    //--------------------------------------------
    public void TwitterButton()
    {
        Invoke("TwitterButton2", 0.1f);
    }
    //--------------------------------------------
    //--------------------------------------------
    //--------------------------------------------
    private void TwitterButton2()
    {
        string twitterDescription = "Just scored " + score + " in Touchdown Hero! Beat that! http://touchdownhero.example #nfl #superbowl #touchdown #football #mobilegame";


        ShareToTwitter(twitterDescription);
    }
    //--------------------------------------------
    //--------------------------------------------
    //--------------------------------------------
    private void ShareToFacebook(string linkParameter, string nameParameter, string captionParameter, string descriptionParameter, string pictureParameter, string redirectParameter)
    {
        Application.OpenURL(FACEBOOK_URL +
                            "?app_id=" + FACEBOOK_APP_ID +
                            "&link=" + WWW.EscapeURL(linkParameter) +
                            "&name=" + WWW.EscapeURL(nameParameter) +
                            "&caption=" + WWW.EscapeURL(captionParameter) +
                            "&description=" + WWW.EscapeURL(descriptionParameter) +
                            "&picture=" + WWW.EscapeURL(pictureParameter) +
                            "&redirect_uri=" + WWW.EscapeURL(redirectParameter));
    }
    //--------------------------------------------
    //--------------------------------------------
    //--------------------------------------------
    private void ShareToTwitter(string textToDisplay)
    {
        Application.OpenURL(TWITTER_ADDRESS +
                            "?text=" + WWW.EscapeURL(textToDisplay) +
                            "&lang=" + WWW.EscapeURL(TWEET_LANGUAGE));
    }
    //--------------------------------------------
    //--------------------------------------------
    //--------------------------------------------
    public void OpenRatePopUp()
    {
        // Opens only for stored choice 0 or 2 (later). A stored 1 or 3 keeps the pop-up closed.
        if (ObscuredPrefs.GetInt("rate") == 0 || ObscuredPrefs.GetInt("rate") == 2)
        {
            ratePopUp.SetActive(true);
        }
    }
    //--------------------------------------------
    //--------------------------------------------
    //--------------------------------------------
    public void Rate()
    {
        Application.OpenURL("http://play.google.com/store/apps/details?id=com.examplestudio.touchdown");
        // Storing 1 keeps both OnEnable and OpenRatePopUp from showing the pop-up again.
        ObscuredPrefs.SetInt("rate", 1);
        Debug.Log("RATE BUTTON CLICKED");
        Invoke("TweenAway", 0.2f);
    }
    //--------------------------------------------
    //--------------------------------------------
    //--------------------------------------------
    public void RateLater()
    {
        ObscuredPrefs.SetInt("rate", 2);
        // Resetting the counter makes the check in OnEnable fail until gamesToRate is 5 or more
        // again.
        ObscuredPrefs.SetInt("gamesToRate", 0);
        Debug.Log("LATER BUTTON CLICKED");
        Invoke("TweenAway", 0.2f);
    }
    //--------------------------------------------
    //--------------------------------------------
    //--------------------------------------------
    public void NeverRate()
    {
        // Storing 3 blocks the pop-up in OnEnable and OpenRatePopUp, as 1 does.
        ObscuredPrefs.SetInt("rate", 3);
        ObscuredPrefs.SetInt("gamesToRate", 0);
        Debug.Log("NEVER BUTTON CLICKED");
        Invoke("TweenAway", 0.2f);
    }
    //--------------------------------------------
    //--------------------------------------------
    //--------------------------------------------
    public void TweenAway()
    {
        // Disable image
        ratePopUp.GetComponent<UnityEngine.UI.Image>().enabled = false; // Image

        // Move rate pop up offscreen
        LeanTween.move(rateRectTransform, new Vector3(0, 900, 0), 0.4f).setEase(LeanTweenType.easeOutQuad);
        // Hide rate pop up after 0.5 second
        Invoke("DisableRatePopUp", 0.5f);
    }

    //--------------------------------------------
    //--------------------------------------------
    //--------------------------------------------
    private void DisableRatePopUp()
    {
        // This runs 0.5 s after TweenAway starts a 0.4 s move, so the slide ends before the pop-up
        // is deactivated.
        ratePopUp.SetActive(false);
        // Back in place with its image, so the pop-up shows when it is opened again.
        ratePopUp.GetComponent<UnityEngine.UI.Image>().enabled = true;
        // Restoring the image and the start position lets the next activation show the pop-up in
        // place.
        rateRectTransform.anchoredPosition = ratePosition;
    }
    //--------------------------------------------
    //--------------------------------------------
    //--------------------------------------------
    public IEnumerator ShareScreenshot()
    {
        isProcessing = true;
        // The capture waits for the end of the frame so ReadPixels sees the finished frame.
        yield return new WaitForEndOfFrame();

        var screenTexture = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, true);
        screenTexture.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
        screenTexture.Apply();

        byte[] dataToSave = screenTexture.EncodeToPNG();
        Destroy(screenTexture);
        // Same one-second naming as in IOSShare: two captures in the same second share a path.
        string destination = Path.Combine(Application.persistentDataPath, System.DateTime.Now.ToString("yyyy-MM-dd-HHmmss") + ".png");
        File.WriteAllBytes(destination, dataToSave);

        // In the Editor the PNG is still written, but no intent is sent.
        if (!Application.isEditor)
        {
            AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
            AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
            // ACTION_SEND carries one attachment, added below as EXTRA_STREAM.
            intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));

            AndroidJavaClass uriClass = new AndroidJavaClass("android.net.Uri");
            AndroidJavaObject uriObject = uriClass.CallStatic<AndroidJavaObject>("parse", "file://" + destination);
            intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_STREAM"), uriObject);

            intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), "Just scored " + score + " in Touchdown Hero! Try to beat that! http://touchdownhero.example http://studio.example");
            intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), "Touchdown Hero");

            // The image/png type limits the apps offered in the chooser to those that accept PNG
            // images.
            intentObject.Call<AndroidJavaObject>("setType", "image/png");
            AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer"); 
            AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
            // The chooser makes the user pick a target app each time. The string is its title.
            AndroidJavaObject jChooser = intentClass.CallStatic<AndroidJavaObject>("createChooser", intentObject, "YO BRO! WANNA SHARE?");
            // The intent is started from Unity's current Android activity, fetched from
            // UnityPlayer.
            currentActivity.Call("startActivity", jChooser);
        }

        isProcessing = false;
        }
}

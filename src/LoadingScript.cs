/*
 * Swaps the loading indicator for the hold-to-play prompt and raises
 * AppSettings.IsLoadingFinished, the flag that gates touch input on the menu.
 */
using UnityEngine;
using UnityEngine.UI;

public class LoadingScript : MonoBehaviour {

    public GameObject Loading;
    public GameObject HoldToPlay;

    void Awake() { }

    void Update() { }

    void Start()
    {
        Loading.SetActive(true);
        HoldToPlay.SetActive(false);
        // SendMessage runs OnLevelWasLoaded at once on every component of this object that defines
        // it, so the swap finishes inside Start.
        this.gameObject.SendMessage("OnLevelWasLoaded", Application.loadedLevel);
    }

    void OnLevelWasLoaded()
    {
        RunGame();
    }

    void RunGame()
    {
        AppSettings.IsLoadingFinished = true;
        Loading.SetActive(false);
        HoldToPlay.SetActive(true);
    }
}

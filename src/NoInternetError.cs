/*
 * Holds two connection-error pop-ups, one for the game-over screen. ShowError and HideError change
 * both together, so they stay in step.
 */
using UnityEngine;

public class NoInternetError : MonoBehaviour {

    public GameObject internetErrorPopUp;
    public GameObject internetErrorPopUpGameOver;

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}

    public void ShowError()
    {
        internetErrorPopUp.SetActive(true);
        internetErrorPopUpGameOver.SetActive(true);
    }

    public void HideError()
    {
        internetErrorPopUp.SetActive(false);
        internetErrorPopUpGameOver.SetActive(false);
    }
}

using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class RemoveButton : MonoBehaviour {

	// Use this for initialization
	void Start () {
        HideButton();
    }

	
	public void HideButton()
	{
        // Hides the button once the no_ads flag is stored; otherwise leaves it as it is.
        if(ObscuredPrefs.GetBool("no_ads"))
        {
            gameObject.SetActive(false);
        }
    }

	// Update is called once per frame
	void Update () {
        // HideRemoveAds is a one-shot request, cleared once handled.
        if(AppSettings.HideRemoveAds)
        {
            HideButton();
            AppSettings.HideRemoveAds = false;
        }

    }
}

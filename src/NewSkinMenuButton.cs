using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class NewSkinMenuButton : MonoBehaviour {

    public GameObject newSprite;

    // Use this for initialization
    void Start () {
        // The check waits 0.2 seconds so the newSkin count is read after other startup code has
        // run.
        Invoke("CheckSkins", 0.2f);
	}

    private void CheckSkins()
    {
        if (ObscuredPrefs.GetInt("newSkin") > 0)
        {
            newSprite.SetActive(true);
        }
        else
        {
            newSprite.SetActive(false);
        }
    }
	
	// Update is called once per frame
	void Update () {
	    
	}
}

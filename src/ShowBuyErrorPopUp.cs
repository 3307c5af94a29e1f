/*
 * Controls one error object: ShowError activates it and HideError deactivates it, for UI events or
 * other scripts to call. Start calls HideError so the object begins hidden even if it was left
 * active in the scene, which means errorObject must be assigned before this component starts.
 */
using UnityEngine;

public class ShowBuyErrorPopUp : MonoBehaviour
{ 
    public GameObject errorObject;  

    //--------------------------------------------
    //--------------------------------------------
    //--------------------------------------------
    public void ShowError()
    {
		errorObject.SetActive(true);
    }
	// ------------------------------------------
	// ------------------------------------------
	// ------------------------------------------
    public void HideError()
    {
        errorObject.SetActive(false);
    }
	// ------------------------------------------
	// ------------------------------------------
	// ------------------------------------------
    void Start()
    {
        HideError();
    }
	// ------------------------------------------
	// ------------------------------------------
	// ------------------------------------------
    void Update()
    {
	}
	// ------------------------------------------
	// ------------------------------------------
	// ------------------------------------------
}

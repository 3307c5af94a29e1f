using UnityEngine;

public class RestorePopUp : MonoBehaviour {

    public GameObject popUp;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// popUp must be assigned before either call.
    /// </summary>
    public void ShowPopUp()
    {
        popUp.SetActive(true);
    }

    public void HidePopUp()
    {
        popUp.SetActive(false);
    }
}

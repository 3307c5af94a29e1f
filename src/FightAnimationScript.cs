/*
 * Stores its object in a static field on Awake so other code can fetch it, and Disable deactivates
 * that object.
 */
using UnityEngine;

public class FightAnimationScript : MonoBehaviour {
    private static GameObject obj;
	// Use this for initialization
	void Awake () {
        obj = this.gameObject;
	}

    public static GameObject GetObject()
    {
        return obj;
    }

    void Disable()
    {
        this.gameObject.SetActive(false);
    }
}

/*
 * Deactivates its own object in Awake, as soon as it loads.
 */
using UnityEngine;

public class DisableForAndroid : MonoBehaviour {
	void Awake () {
        gameObject.SetActive(false);
	}
}

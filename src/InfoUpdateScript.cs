/*
 * Shows AppSettings.Level as text on the same object's SpriteFont every frame, and again whenever
 * UpdateText is called.
 */
using UnityEngine;

public class InfoUpdateScript : MonoBehaviour {

    private SpriteFont text;

    void Awake()
    {
        text = GetComponent<SpriteFont>();
    }
	
	// Update is called once per frame
	void Update () {
        text.SetText(AppSettings.Level.ToString());
	}

    public void UpdateText()
    {
        text.SetText(AppSettings.Level.ToString());
    }
}

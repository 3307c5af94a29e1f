/*
 * Draws the smoothed frame time and frame rate in the top-left corner of the screen.
 */
using UnityEngine;

public class FPSDisplay : MonoBehaviour
{
	private float deltaTime = 0.0f;

	void Update()
	{
		// Moves the average 10% of the way toward each new frame time, which damps single-frame
		// spikes.
		deltaTime += (Time.deltaTime - deltaTime) * 0.1f;
	}

	void OnGUI()
	{
		int w = Screen.width, h = Screen.height;

		GUIStyle style = new GUIStyle();

		Rect rect = new Rect(0f, 0f, w, h * 2 / 100);
		style.alignment = TextAnchor.UpperLeft;
		// Integer math gives a text size of 2% of the height, so a 1080-pixel screen gets 21
		// pixels.
		style.fontSize = h * 2 / 100;
		style.normal.textColor = new Color(0f, 0f, .5f, 1f);
		float msec = deltaTime * 1000.0f;
		float fps = 1.0f / deltaTime;
		string text = string.Format("{0:0.0} ms ({1:0.} fps)", msec, fps);
		GUI.Label(rect, text, style);
	}
}

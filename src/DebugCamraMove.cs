/*
 * Moves its object upward while a touch is held or requestMove is set. Once
 * AppSettings.CanSlowTime is true, lifting the finger fades the scene in and starts a pause, and
 * touching again fades it out and ends the pause. This script sets that flag itself after more
 * than cantSlowLimit seconds of play.
 */
using UnityEngine;

public class DebugCamraMove : MonoBehaviour
{
	public float speed;
	[HideInInspector]
	public bool requestMove = false;
	public float cantSlowLimit = 1f;
	private float cantSlowTimer;
	public bool canSlowTime = false;

	void Start()
	{
		ScriptManager.debugCameraMove = this;
	}

	void Update()
	{
		if (!AppSettings.CanSlowTime && AppSettings.IsGameStarted)
		{
			cantSlowTimer += Time.deltaTime;
			if (cantSlowTimer > cantSlowLimit)
			{
				AppSettings.CanSlowTime = true;
			}
		}

		if (Input.touchCount > 0 || requestMove)
		{
			transform.Translate(Vector3.up * Time.deltaTime * speed);
		}
		// Comparing against lastTouchCount from the previous frame makes each of these blocks fire
		// only on the frame a touch begins or ends.
		if (Input.touchCount > 0 && lastTouchCount < 1 && AppSettings.CanSlowTime)
		{
			SceneFadeInOutScript.GetInstance().FadeOut();
			PauseTimerScript.GetInstance().EndPause();
		}
		if (Input.touchCount < 1 && lastTouchCount > 0 && AppSettings.CanSlowTime)
		{
			SceneFadeInOutScript.GetInstance().FadeIn();
			PauseTimerScript.GetInstance().StartPause();
		}

		lastTouchCount = Input.touchCount;
	}
	private int lastTouchCount;
}

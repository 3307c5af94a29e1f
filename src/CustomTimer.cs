/*
 * A timer that runs on unscaled time, so it keeps counting while Time.timeScale is 0. Runs count
 * up to maxTime and, once the direction has flipped, back down to zero. GetScalledTime gives the
 * progress as a value from 0 to 1.
 */
using UnityEngine;

public class CustomTimer : MonoBehaviour
{
	public float maxTime = 3f;
	public bool started = false;
	private float currentTime;
	private int clickCounter;
	private bool isBack;

	void Update()
	{
		if (started) Counter();
	}

	public float GetScalledTime()
	{
		return currentTime / maxTime;
	}

	public float GetCurrnetTime()
	{
		return currentTime;
	}

	/// <summary>
	/// Each call toggles started. On calls where clickCounter is 2, 4, 6 and so on (the third,
	/// fifth and later odd-numbered calls), it also flips the count direction.
	/// </summary>
	public void StartTimer()
	{
		started = !started;
		if (clickCounter % 2 == 0 && clickCounter > 1)
		{
			isBack = !isBack;
		}
		clickCounter++;
	}

	private void Counter()
	{
		if (!isBack)
		{
			if (currentTime < maxTime)
			{
				currentTime += Time.unscaledDeltaTime;
			}
			else
			{
				// Clamps the time at maxTime, stops the timer and sets the next run to count down.
				currentTime = maxTime;
				started = false;
				isBack = !isBack;
			}
		}
		if (isBack)
		{
			currentTime -= Time.unscaledDeltaTime;
		}
		// Counting back below 0.01 it snaps to zero, turns back to counting up and stops.
		if (isBack && currentTime < 0.01f)
		{
			currentTime = 0f;
			isBack = !isBack;
			started = false;
		}
	}
}

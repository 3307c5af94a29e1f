/*
 * Hides its own object on every frame once the game has started.
 */
using UnityEngine;

public class AchievementsButton : MonoBehaviour
{

	void Start()
	{

	}

	void Update()
	{
		if (AppSettings.IsGameStarted)
		{
			gameObject.SetActive(false);
		}
	}
}

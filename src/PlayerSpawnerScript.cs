using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// Shows one runner outfit. The shop browses them in the order 20 (the unlock-all page, which shows
/// the first outfit), 0, 1 ... 19.
/// </summary>
public class PlayerSpawnerScript : MonoBehaviour
{
	public GameObject[] players;
	public int actualPlayer;

	void Awake()
	{
		// Before any Start reads AppSettings.PlayerObject.
		actualPlayer = ObscuredPrefs.GetInt("currentSkin");
		Show();
	}

	public void ShowNext()
	{
		if (actualPlayer == 19)
		{
			actualPlayer = 20;
		}
		else if (actualPlayer == 20)
		{
			actualPlayer = 0;
		}
		else
		{
			actualPlayer++;
		}
		Show();
	}

	public void ShowPrevious()
	{
		actualPlayer = actualPlayer == 0 ? 20 : actualPlayer - 1;
		Show();
	}

	void Show()
	{
		AppSettings.ActualPlayerSkin = actualPlayer;
		AppSettings.PlayerObject = players[actualPlayer < players.Length ? actualPlayer : 0];
		foreach (GameObject player in players)
		{
			player.SetActive(player == AppSettings.PlayerObject);
		}
	}
}

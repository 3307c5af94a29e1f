using UnityEngine;

/// <summary>
/// The stretch of field ahead of the runner: width across, height along, from its position at the
/// bottom middle. The far end is the end zone.
/// </summary>
public class BackgroundSizeScript : MonoBehaviour
{
	public float width = 16f;
	public float height = 60f;

	public Vector2 GetPosition(float w, float h)
	{
		return new Vector2(transform.position.x - width / 2f + w * width, transform.position.y + h * height);
	}

	void Update()
	{
		// Reaching the end zone scores once; the field moves on ahead and the next wave spawns there.
		if (AppSettings.IsGameStarted && !AppSettings.IsGameOver && AppSettings.PlayerObject.transform.position.y > transform.position.y + height)
		{
			AppSettings.ShowTouchdownInfo = true;
			transform.position = transform.position + new Vector3(0f, height, 0f);
			OpponentSpawnScript.GetInstance().Spawn();
		}
	}
}

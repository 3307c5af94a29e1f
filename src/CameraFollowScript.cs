/*
 * Moves the camera each frame toward the player, who is looked up again from AppSettings every
 * frame. The camera is held PlayerDist units above the player and kept within a bounded sideways
 * range.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class CameraFollowScript : MonoBehaviour
{
	public float FollowSpeedX = 0.75f;
	public float FollowSpeedY = 0.75f;

	private Transform player;
	public float PlayerDist = 5f;

	void Start()
	{
		ScriptManager.cameraFollowScript = this;
	}

	void Update()
	{
		player = AppSettings.PlayerObject.transform;

		// The lerp closes a fraction of the gap each frame. For example, 0.75 × 0.02 s closes 1.5%
		// of the gap at 50 fps.
		float destX = Mathf.Lerp(transform.position.x, player.transform.position.x, FollowSpeedX * Time.deltaTime);
		float destY = Mathf.Lerp(transform.position.y, player.transform.position.y + PlayerDist, FollowSpeedY * Time.deltaTime);

		destX = Mathf.Clamp(destX, -4f, 4f);

		transform.position = new Vector3(destX, destY, transform.position.z);
	}
}

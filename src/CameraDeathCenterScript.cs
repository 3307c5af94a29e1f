using UnityEngine;

/// <summary>
/// The camera's part of the tackle close-up: it eases to four units above the fight, keeping its
/// own depth, and zooms in.
/// </summary>
public class CameraDeathCenterScript : MonoBehaviour
{
	private static CameraDeathCenterScript instance;
	public float closeUpSize = 6f;
	public float zoomSpeed = 2f;
	private bool isCentering;
	private GameObject fight;

	void Awake()
	{
		instance = this;
	}

	public static CameraDeathCenterScript GetInstance()
	{
		return instance;
	}

	public void StartCenter()
	{
		isCentering = true;
		fight = GameObject.Find("Fight");
	}

	void Update()
	{
		if (isCentering)
		{
			Camera camera = GetComponent<Camera>();
			Vector3 position = fight.transform.position + new Vector3(0, 4, 0);
			position.z = transform.position.z;
			transform.position = Vector3.Lerp(transform.position, position, 5 * Time.deltaTime);
			camera.orthographicSize = Mathf.Lerp(camera.orthographicSize, closeUpSize, zoomSpeed * Time.deltaTime);
		}
	}
}

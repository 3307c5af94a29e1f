using UnityEngine;

/// <summary>
/// The camera's part of the tackle close-up: it zooms in on the fight.
/// </summary>
public class CameraDeathCenterScript : MonoBehaviour
{
	private static CameraDeathCenterScript instance;
	public float closeUpSize = 6f;
	public float zoomSpeed = 2f;
	private bool isCentering;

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
	}

	void Update()
	{
		if (isCentering)
		{
			Camera camera = GetComponent<Camera>();
			camera.orthographicSize = Mathf.Lerp(camera.orthographicSize, closeUpSize, zoomSpeed * Time.deltaTime);
		}
	}
}

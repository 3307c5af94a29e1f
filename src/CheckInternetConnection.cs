/*
 * Keeps internetConnection current every frame; any reachable network counts as connected.
 */
using UnityEngine;

public class CheckInternetConnection : MonoBehaviour
{
	public bool internetConnection;

	void Awake()
	{
		Check();
	}

	void Update()
	{
		Check();
	}

	void Check()
	{
		internetConnection = Application.internetReachability != NetworkReachability.NotReachable;
	}
}

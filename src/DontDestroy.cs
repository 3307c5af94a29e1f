/*
 * Keeps a single instance alive across scene loads. A later copy destroys its own object in Awake,
 * so the first one stays.
 */
using UnityEngine;

public class DontDestroy : MonoBehaviour
{
	private static DontDestroy instance = null;
	public static DontDestroy Instance
	{
		get { return instance; }
	}
	void Awake()
	{
		if (instance != null && instance != this)
		{
			Destroy(this.gameObject);
			return;
		}
		else
		{
			instance = this;
		}

		DontDestroyOnLoad(this.gameObject);
	}
}

/*
 * Uses the same single-survivor pattern as DontDestroy, but with its own static instance, so this
 * type keeps one copy across scene loads.
 */
using UnityEngine;

public class DontDestroy2 : MonoBehaviour
{

	private static DontDestroy2 instance = null;
	public static DontDestroy2 Instance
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

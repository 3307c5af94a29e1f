/*
 * Does nothing, since Awake is empty and the object stays active.
 */
using UnityEngine;

public class DisableForIOS : MonoBehaviour
{
	void Awake()
	{
	}
}

/*
 * Empty component: Start, Update and OnGUI do nothing.
 */
using UnityEngine;

public class DebugLog : MonoBehaviour
{
	void Start()
	{

	}
	void Update()
	{

	}

	void OnGUI()
	{
	}
}

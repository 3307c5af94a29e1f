/*
 * Makes the attached Button uninteractable for three seconds after DisableButton is called.
 */
using UnityEngine;
using UnityEngine.UI;

public class DisableButtonForFewSeconds : MonoBehaviour
{
	private float disableTime = 3f;
	void Start()
	{

	}

	void Update()
	{

	}

	public void DisableButton()
	{
		gameObject.GetComponent<Button>().interactable = false;
		// Invoke finds EnableButton by its name string, so renaming that method stops re-enabling.
		Invoke("EnableButton", disableTime);
	}

	private void EnableButton()
	{
		gameObject.GetComponent<Button>().interactable = true;
	}
}

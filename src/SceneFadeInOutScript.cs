using UnityEngine;

/// <summary>
/// The slow-time dim: FadeIn darkens the screen and slows game time, FadeOut clears it.
/// </summary>
public class SceneFadeInOutScript : MonoBehaviour
{
	private static SceneFadeInOutScript instance;
	public GameObject dim;
	public float slowTimeScale = 0.25f;

	void Awake()
	{
		instance = this;
	}

	public static SceneFadeInOutScript GetInstance()
	{
		return instance;
	}

	public void FadeIn()
	{
		dim.SetActive(true);
		Time.timeScale = slowTimeScale;
	}

	public void FadeOut()
	{
		dim.SetActive(false);
		Time.timeScale = 1f;
	}
}

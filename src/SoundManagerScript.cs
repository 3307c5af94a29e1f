/*
 * Holds the game's audio sources and plays or stops each one on request. Awake records the
 * instance, so other scripts reach it through GetInstance without a reference.
 */
using UnityEngine;

public class SoundManagerScript : MonoBehaviour
{
	/// <summary>
	/// The latest Awake replaces this; GetInstance returns null before any Awake.
	/// </summary>
	private static SoundManagerScript instance;

	public AudioSource menuTheme;
	public AudioSource crowd;
	public AudioSource crowdAction;
	public AudioSource touchdown;
	public AudioSource gameOver;
	public AudioSource wooBooDoo;
	public AudioSource collision1;
	public AudioSource collision2;

	void Awake()
	{
		instance = this;
	}

	public static SoundManagerScript GetInstance()
	{
		return instance;
	}

	public void PlayMenuTheme()
	{
		menuTheme.Play();
	}

	public void StopMenuTheme()
	{
		menuTheme.Stop();
	}

	public void PlayCrowd()
	{
		crowd.Play();
	}

	public void StopCrowd()
	{
		crowd.Stop();
	}

	public void PlayCrowdAction()
	{
		crowdAction.Play();
	}

	public void PlayTouchdown()
	{
		touchdown.Play();
	}

	public void PlayGameOver()
	{
		gameOver.Play();
	}

	public void PlayWooBooDoo()
	{
		wooBooDoo.Play();
	}

	public void PlayCollision1()
	{
		collision1.Play();
	}

	public void PlayCollision2()
	{
		collision2.Play();
	}
}

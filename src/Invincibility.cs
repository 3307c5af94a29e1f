/*
 * Makes the sprite flash fully visible and fully transparent while blinking is set, toggling each
 * time blinkingSpeed seconds pass, and keeps it opaque otherwise. Start turns off the Animator
 * when the level was restarted.
 */
using UnityEngine;

//----------------------------------------------
public class Invincibility : MonoBehaviour
{
	//------------------------------------------
	//------------------------------------------
    //------------------------------------------
    public bool blinking;
    //------------------------------------------
    //------------------------------------------
    //------------------------------------------
	private float blinkingSpeed = 0.15f;
	/// <summary>
	/// Seconds since the last visibility toggle. It is reset to 0 at each switch.
	/// </summary>
	private float tempTimer = 0;
	private float blinkingDelayTimer = 0;
	private float alfa;
	private bool on = true;
	private bool isIncreasing;
	private SpriteRenderer spriteRenderer;
	//------------------------------------------
	//------------------------------------------
	//------------------------------------------
	void Start ()
	{
		if (AppSettings.IsLevelRestarted)
		{
			GetComponent<Animator>().enabled = false;
		}
		spriteRenderer = GetComponent<SpriteRenderer>();
	}
	//------------------------------------------
	//------------------------------------------
	//------------------------------------------
	void Update () 
	{//================================================

        // With blinkingSpeed at 0.15, the sprite stays visible for just over 0.15 s and then
        // hidden for as long. alfa is taken from on before the toggle, so each switch shows one
        // frame later.
        if (blinking)
        {
			tempTimer+=Time.deltaTime;
			if (on) {
				alfa = 1;
			} else {
				alfa = 0;
			}
			
			// Switch it off
			if (on && tempTimer > blinkingSpeed) {
				on = false;
				tempTimer = 0;
			}
			
			// Switch it on
			else if(!on && 1 * tempTimer > blinkingSpeed) 
			{
				on = true;
				tempTimer = 0;
			} 
		}
		// If not blinking...
		else
		{
			alfa = 1;
		}

		// Apply changes
		Color c = new Color(1, 1, 1, alfa);
		// The tint is forced to white every frame, so any other colour set on this renderer is
		// overwritten.
		spriteRenderer.color = c;
	}//================================================
	//------------------------------------------
	//------------------------------------------
	//------------------------------------------
	// Disable blinking
	public void disableBlinking()
	{
        blinking = false;

		// Make it visible again, since it maybe blinking when disabling
		Color c = new Color (1,1,1,1);
		// Sets the alpha at once instead of waiting for Update. It fetches the renderer itself
		// rather than using the field set in Start.
		gameObject.GetComponent<SpriteRenderer>().color = c;
	}
}

/*
 * Runs the pause sequence. StartPause does nothing once the game is over. Otherwise it starts the
 * counter drain in PauseCounterAnimationScript and turns on polling. Update then waits until the
 * drain ends, fades the scene out and calls EndPause, which refills the counter and clears the
 * pause flags. IsPauseBlocked becomes true one second after start.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class PauseTimerScript : MonoBehaviour
{

    /// <summary>
    /// Most recent instance, assigned in Start and returned by GetInstance.
    /// </summary>
    public static PauseTimerScript instane;
    public GameObject counterCamera;
    public CustomTimer timer;
    public bool IsPaused = false;
    public bool IsPauseBlocked = false;
    public float pauseTime = 5.0f;
    private AnimatorStateInfo info;
    private bool isUpdateCheckPause = false;

    void Start()
    {
        if (counterCamera == null)
        {
            counterCamera = GameObject.Find("TouchdownCamera");
        }
        instane = this;
        StartCoroutine("StartAtNewGamePause");
    }

    void Update()
    {
        if (isUpdateCheckPause)
        {
            // Polling depends on PauseCounterAnimationScript having run Awake, since the fill is
            // read through its instance.
            if (PauseCounterAnimationScript.GetInstance().IsPauseEnded())
            {
                isUpdateCheckPause = false;
                //fading out the screen
                SceneFadeInOutScript.GetInstance().FadeOut();
                AppSettings.animationLoad = 1.0f;

                EndPause();
                IsPaused = false;
            }
        }
    }

    public static PauseTimerScript GetInstance()
    {
        return instane;
    }

    public void StartPause()
    {
        if (AppSettings.IsGameOver)
        {
            return;
        }
        // The counter animates only when a counter camera exists, but polling is turned on either
        // way.
        if (counterCamera)
        {
            IsPaused = true;
            IsPauseBlocked = false;
            PauseCounterAnimationScript.GetInstance().StopAnimating();
            PauseCounterAnimationScript.GetInstance().AnimatePauseBackward();
        }
        isUpdateCheckPause = true;
    }

    IEnumerator RestartPause()
    {
        yield return new WaitForSeconds(4.33f);
        Debug.Log("RESTART !");
        IsPauseBlocked = true;
    }

    IEnumerator StartAtNewGamePause()
    {
        yield return new WaitForSeconds(1.0f);
        IsPauseBlocked = true;
    }

    public void EndPause()
    {
        if (GetComponent<GUITexture>())
        {
            GetComponent<GUITexture>().enabled = false;
        }

        if (counterCamera)
        {
            PauseCounterAnimationScript.GetInstance().StopAnimating();
            PauseCounterAnimationScript.GetInstance().AnimatePauseForward();
        }
        // CancelInvoke drops any Invoke calls still pending on this component.
        CancelInvoke();

        AppSettings.animationLoad = 1.0f;
        IsPaused = false;
        isUpdateCheckPause = false;
    }

}

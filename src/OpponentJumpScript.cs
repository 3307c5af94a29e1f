/*
 * On contact with the player, an opponent may leap out of the way by chance. The leap hides its
 * shadow, starts the jump in OpponentControllScript, plays the jump animation and disables the
 * opponent 1.5 s later.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class OpponentJumpScript : MonoBehaviour {

    public GameObject shadow;
    public Animator opponentAnimator;
    public OpponentControllScript controlScript;
    public bool isBig;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    void OnTriggerEnter2D(Collider2D target)
    {
        if (target.tag == "Player" && isBig)
        {
            // Random.Range(0,19) yields 0 to 18, so big opponents jump on 14 of the 19 values and
            // small ones on only 4.
            if (Random.Range(0, 19) > 4)
            {
                Invoke("Jump", 0.01f);
            }
        }
        else if (target.tag == "Player" && !isBig)
        {
            if (Random.Range(0, 19) > 14)
            {
                Invoke("Jump", 0.01f);
            }
        }
    }

    public void Jump()
    {
        shadow.SetActive(false);
        controlScript.StartJump();
        opponentAnimator.SetTrigger("Jump");
        Invoke("ClearJump", 1.5f);
    }

    void ClearJump()
    {
        controlScript.gameObject.SetActive(false);
    }

    void ResetJump()
    {
        controlScript.StopJump();
    }
}

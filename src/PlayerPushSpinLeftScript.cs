/*
 * When an enemy makes contact while the player is running and not blinking, randomly triggers a
 * left push or a left spin, then plays collision and crowd sounds.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class PlayerPushSpinLeftScript : MonoBehaviour
{

    public Animator playerAnimator;

    void OnTriggerEnter2D(Collider2D target)
    {
        if (!transform.GetComponentInParent<Invincibility>().blinking && IsEnemy(target.tag) && IsRunAnimation()) {
            // Random.Range(0,10) yields 0 to 9, so 6 to 9 give a push (4 in 10) and 0 to 5 give a
            // spin (6 in 10).
            if (Random.Range(0, 10) > 5)
            {
                playerAnimator.SetTrigger("PushLeft");
            }
            else
            {
                playerAnimator.SetTrigger("SpinLeft");
            }
            SoundManagerScript.GetInstance().PlayCollision2();
            SoundManagerScript.GetInstance().PlayCrowdAction();
        } 
    }

    static bool IsEnemy(string tag)
    {
        return tag == "Enemy";
    }

    bool IsRunAnimation()
    {
        return playerAnimator.GetCurrentAnimatorStateInfo(0).IsName("PlayerRunAnimation");
    }
}

/*
 * Plays the left hit reaction with collision and crowd sounds when an enemy enters this trigger,
 * but only while the player runs and is not blinking.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class PlayerHitLeftScript : MonoBehaviour {

    public Animator playerAnimator;

    void OnTriggerEnter2D(Collider2D target)
    {
        // The conditions short-circuit, so the animator state is read only for non-blinking
        // contacts with Enemy-tagged colliders.
        if (!transform.GetComponentInParent<Invincibility>().blinking && IsEnemy(target.tag) && IsRunAnimation())
        {
            playerAnimator.SetTrigger("HitLeft");
            SoundManagerScript.GetInstance().PlayCollision1();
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

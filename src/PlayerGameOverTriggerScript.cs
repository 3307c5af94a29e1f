/*
 * Ends the run when the player's collider meets an enemy. It flags game over, hides the player,
 * moves the fight animation to the hit point and disables the normal camera scripts. From then on
 * it eases the camera toward the fight every frame. On a restarted level, blinking starts and the
 * collider turns off after 2 s. Otherwise blinking is disabled and the collider is enabled at
 * once.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class PlayerGameOverTriggerScript : MonoBehaviour {

    public Animator playerAnimator;
    public GameObject fightAnimation;
    public GameObject pauseTimer; //PAUSE object to deactivate


    public bool isDead = false;
    private bool isCameraCentering = false;

    void Start()
    {
        if (AppSettings.IsLevelRestarted)
        {
            Invoke("EnableInvincibility", 2.0f);
        }
        else
        {
            transform.GetComponentInParent<Invincibility>().disableBlinking();
            GetComponent<CircleCollider2D>().enabled = true;
        }
        fightAnimation = GameObject.Find("Fight");
    }

    void Update()
    {
        if (isCameraCentering)
        {
            // The target sits 4 units above the fight and keeps the camera's own z; a factor of 5
            // × deltaTime closes about 8% of the gap per frame at 60 fps.
            var position = fightAnimation.transform.position + new Vector3(0, 4, Camera.main.transform.position.z);
            Camera.main.transform.position = Vector3.Lerp(Camera.main.transform.position, position, 5 * Time.deltaTime);
        }
    }

    private void EnableInvincibility()
    {
        transform.GetComponentInParent<Invincibility>().blinking = true;
        GetComponent<CircleCollider2D>().enabled = false;
    }
    
    void OnTriggerEnter2D(Collider2D target)
    {
        if (target.tag == "Enemy" && !isDead)
        {            
            AppSettings.IsGameOver = true;
            SoundManagerScript.GetInstance().StopMenuTheme();
            transform.parent.gameObject.SetActive(false);
            // The fight is placed 2 units nearer in z than the player.
            fightAnimation.transform.position = transform.position + new Vector3(0, 0, -2);
            fightAnimation.SetActive(true);
            SoundManagerScript.GetInstance().PlayWooBooDoo();
            target.gameObject.SetActive(false);
            Camera.main.GetComponent<CameraFollowScript>().enabled = false;
            Camera.main.GetComponent<DebugCamraMove>().enabled = false;
            Camera.main.GetComponent<PlayerIdleMoveScript>().enabled = false;
            
            CameraDeathCenterScript.GetInstance().StartCenter();
            isCameraCentering = true;
            // isDead makes any later enemy contact ignored.
            isDead = true;
        }
    }

}

/*
 * Moves an opponent down the field toward the player and turns it to face them. On a restarted
 * level it first holds still for 1.9 s. While the player is active, it advances only within
 * runDistance and is removed once a touchdown leaves it below the player. After the player is
 * gone, it runs on and jumps out near the fight animation. StartJump and StopJump, also called
 * from OpponentJumpScript, switch it into a faster downward jump.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class OpponentControllScript : MonoBehaviour {

    public float speed;
    public Transform player;

    private bool isJump;
    private float jumpTimer;
    private float jumpTime = 0.5f;
    public float runDistance = 18.0f;
    public GameObject background;

    public Animator animator;

    public GameObject fightAnimation;


    private bool restartStarted;
    private float restartTimer;
    /// <summary>
    /// Delay in seconds before a restarted level's opponent starts moving; restartTimer adds up
    /// frame time until it passes this.
    /// </summary>
    private float restartTime = 1.9f;

    public float gameOverJumpDistance = 5.0f;

    // Use this for initialization
    void Awake() { }

    void OnEnable()
    {
        // Each activation clears any jump state left over from before the object was deactivated.
        StopJump();
    }

    void Start()
    {
        fightAnimation = GameObject.Find("Fight");
        if (AppSettings.IsLevelRestarted)
        {
            restartStarted = true;
        }
        else
        {
            restartStarted = false;
        }
    }

    void Update()
    {
        if (restartStarted)
        {
            if (restartTimer < restartTime)
            {
                restartTimer = restartTimer + Time.deltaTime;
                return;
            }
        }

        // The player transform is fetched again every frame; FixedUpdate reads the value stored
        // here.
        player = AppSettings.PlayerObject.transform;
        if (!player) return;

        if (isJump)
        {
            if (jumpTimer < jumpTime)
            {
                jumpTimer = jumpTimer + Time.deltaTime;
                // A jump moves at 1.5 times the normal speed for jumpTime seconds, then the
                // opponent stands still while isJump stays set.
                transform.Translate(Vector3.down * speed * 1.5f * Time.deltaTime);
            }
        }
        else
        {
            if (player.gameObject.activeInHierarchy)
            {
                float tmpDist = Vector3.Distance(transform.position, player.transform.position);
                // Opponents beyond runDistance wait; e.g. with the default 18, an opponent 20
                // units away stays put until the player comes closer.
                if (tmpDist < runDistance)
                {
                    transform.Translate(Vector3.down * speed * Time.deltaTime);
                }

                if (AppSettings.IsTouchdown)
                {
                    if (transform.position.y < player.transform.position.y)
                    {
                        this.gameObject.SetActive(false);
                    }
                }
            }
            else //Player is over
            {
                transform.Translate(Vector3.down * speed * Time.deltaTime);
                // Once the jump starts, isJump stays true, so this branch stops running and the
                // opponent is disabled 0.6 s later.
                if (Vector3.Distance(transform.position, fightAnimation.transform.position) < gameOverJumpDistance)
                {
                    animator.SetTrigger("Jump");
                    StartJump();
                    Invoke("DisableAfterGameOverJump", 0.6f);
                }
            }
        }
    }

    void DisableAfterGameOverJump()
    {
        this.gameObject.SetActive(false);
    }

    void FixedUpdate()
    {
        if (!player) return;

        if (player.gameObject.activeInHierarchy && !isJump)
        {
            // Atan2 measures the angle to the player from +x. Adding 90 degrees turns the local
            // down axis, the one Translate moves along, to point at the player.
            float AngleRad = Mathf.Atan2(player.transform.position.y - transform.position.y, player.transform.position.x - transform.position.x);
            // Convert it to degrees
            float AngleDeg = Mathf.Rad2Deg * AngleRad;
            // Rotate the enemy by that much around the Z axis
            transform.eulerAngles = new Vector3(0, 0, AngleDeg + 90);
        }
    }

    public void StartJump()
    {
        isJump = true;
    }

    public void StopJump()
    {
        isJump = false;
        jumpTimer = 0;
    }
}

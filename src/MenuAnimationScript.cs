/*
 * Drives the menu before a run. Until a run starts or a restart is flagged, a coroutine plays
 * random player animations. A touch inside a square hot zone then starts the game, but only once
 * loading has finished and a safety delay has passed. StartGame sets AppSettings.IsGameStarted,
 * which also ends the coroutine, and fires start triggers on the camera, the player and the menu
 * animators. It gives control back shortly afterwards. On a restarted level the camera trigger and
 * the menu fade-out are skipped.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class MenuAnimationScript : MonoBehaviour, IEventSystemHandler
{

    /// <summary>
    /// Seconds after start before a hot-zone touch may start the game; safetyTimer counts up from
    /// zero in Update.
    /// </summary>
    public float safetyTime = 3.0f;

    private float safetyTimer;
    public Animator logo;
    public Animator leaderboard;
    public Animator leaderboardIOS;
    public Animator skin;
    public Animator holdToPlay;
    public Animator removeAds;
    public bool IsRandomAnimationEnabled = true;
    private Animator player;

    //touch area
    public Vector2 touchPos;
    /// <summary>
    /// Half-width of the square hot zone around touchPos, in world units; e.g. touchPos (0,-3) with
    /// delta 2 accepts x in (-2,2) and y in (-5,-1).
    /// </summary>
    public float delta;

    void Awake() { }

    void Start()
    {
        player = AppSettings.PlayerObject.GetComponent<Animator>();
        if (IsRandomAnimationEnabled)
        {
            StartCoroutine("RandomAnimations");
        }
    }

    // Update is called once per frame
    void Update()
    {
        safetyTimer += Time.deltaTime;
        if (Input.touchCount > 0 && AppSettings.IsLoadingFinished)
        {
            Touch touch = Input.GetTouch(0);
            Vector3 pos = Camera.main.ScreenToWorldPoint(new Vector3(touch.position.x, touch.position.y));
            // Only the world x and y of the first touch are tested against the zone.
            if (pos.x > touchPos.x - delta && pos.x < touchPos.x + delta && pos.y > touchPos.y - delta && pos.y < touchPos.y + delta)
            {
                if (AppSettings.IsLoadingFinished && safetyTimer > safetyTime)
                {
                    StartGame();
                }
            }
        }
    }
    
    void OnDrawGizmos()
    {
        Gizmos.color = Color.cyan;
        Gizmos.DrawWireSphere(new Vector3(touchPos.x, touchPos.y, 10), delta);
    }

    IEnumerator RandomAnimations()
    {
        // The flags are rechecked only after each 2 to 4 s wait, so the loop ends at the first
        // wake-up after a run starts or a restart is flagged.
        while (!AppSettings.IsGameStarted && !AppSettings.IsLevelRestarted)
        {
            // Integer Random.Range excludes its upper bound, so this picks 0 to 5 and each of the
            // six triggers equally often.
            int rnd = Random.Range(0, 6);
            switch (rnd)
            {
                case 0:
                    player.SetTrigger("PushRight");
                    break;
                case 1:
                    player.SetTrigger("PushLeft");
                    break;
                case 2:
                    player.SetTrigger("SpinRight");
                    break;
                case 3:
                    player.SetTrigger("SpinLeft");
                    break;
                case 4:
                    player.SetTrigger("HitRight");
                    break;
                case 5:
                    player.SetTrigger("HitLeft");
                    break;
            }
            yield return new WaitForSeconds(Random.Range(2.0f, 4.0f));
        }
    }

    public void StartGame()
    {
        SoundManagerScript.GetInstance().PlayCrowdAction();
        // Player control comes back through ScriptManager 0.15 s later, after the start triggers
        // below have been set.
        Invoke("TurnOnControl", 0.15F);
        AppSettings.IsGameStarted = true;
        if (!AppSettings.IsLevelRestarted)
        {
            Camera.main.GetComponent<Animator>().SetTrigger("RunGame");
        }
        player.SetTrigger("StartRun");
        FadeMenu();
    }

    void TurnOnControl()
    {
        Debug.Log("turn on control");
        ScriptManager.TurnOnControl();
    }

    public void FadeMenu()
    {
        // Menu elements animate out only on a fresh start; on a restart only the crowd sound
        // plays.
        if (!AppSettings.IsLevelRestarted)
        {
            logo.SetTrigger("Start");
            leaderboard.SetTrigger("Start");
            leaderboardIOS.SetTrigger("Start");
            skin.SetTrigger("Start");
            holdToPlay.SetTrigger("Start");
            removeAds.SetTrigger("Start");
        }
        SoundManagerScript.GetInstance().PlayCrowd();
    }

    public void DisableObject()
    {
        gameObject.SetActive(false);
    }
}

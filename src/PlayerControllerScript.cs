/*
 * Steers the player toward the first touch. Update lerps the position toward a point raised by
 * half of shiftTouch.y, and touches beyond x ±8 are pulled in to ±7. The lerp factor shrinks as
 * the touch gets farther away. While the run animation plays, LateUpdate also tilts the player
 * toward the touch, clamped to ±15 degrees. Near the side limits the tilt is flattened to zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerControllerScript : MonoBehaviour {

    public float speed;
    public Vector2 shiftTouch;
    public float touchDistance = 5;
    private float localSpeed;
    private Animator anim;

    // Use this for initialization
    void Start () {
        ScriptManager.playerController = this;
        anim = GetComponent<Animator>();
    }

    void FixedUpdate() { }

    void LateUpdate()
    {
        var isRunAnimation = anim.GetCurrentAnimatorStateInfo(0).IsName("PlayerRunAnimation");
        if (Input.touchCount > 0 && isRunAnimation)
        {
            Touch touch = Input.GetTouch(0);
            Vector3 touchPos = Camera.main.ScreenToWorldPoint(new Vector3(touch.position.x, touch.position.y));
            touchPos = touchPos + new Vector3(0, 2, 0);
            Vector3 dir = touchPos - transform.position;
            float directionAngle = Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg;
            // Subtracting 90 makes straight up equal 0 degrees; e.g. a direction of 60 degrees
            // gives -30, which is clamped to -15.
            float angle = directionAngle - 90;
            if (angle < -15)
            {
                angle =  -15;
            }
            if (angle > 15)
            {
                angle = 15;
            }
            // At the side limits, where |x| is 7 or more, the player stays upright.
            if (transform.position.x >= 7 || transform.position.x <= -7)
            {
                angle = 0;
            }
            transform.rotation = Quaternion.AngleAxis(angle, Vector3.forward);
        }
    }

    // Update is called once per frame
    void Update () {
        if (Input.touchCount > 0)
        {
            Touch touch = Input.GetTouch(0);
            Vector3 touchPos = Camera.main.ScreenToWorldPoint(new Vector3(touch.position.x, touch.position.y));
            if (touchPos.x > 8 || touchPos.x < -8)
            {
                touchPos = new Vector3(touchPos.x < 0f ? -7f : 7f, touchPos.y + shiftTouch.y * 0.5f, -1);
                // The lerp factor is (speed - 0.5 × distance) × deltaTime; e.g. speed 10 with a
                // touch 4 units away gives 8 × deltaTime. Lerp clamps a negative factor to 0, so
                // very distant touches leave the player in place.
                Vector3 position = Vector3.Lerp(transform.position, touchPos, GetSpeed() * Time.deltaTime);
                transform.position = new Vector3(position.x, position.y, -1);
            }
            else
            {
                touchPos = new Vector3(touchPos.x, touchPos.y + shiftTouch.y * 0.5f, -1);
                Vector3 position = Vector3.Lerp(transform.position, touchPos, GetSpeed() * Time.deltaTime);
                transform.position = new Vector3(position.x, position.y, -1);
            }
        }
    }

    float GetDistance()
    {
        // Distance uses x and y only and is measured to the raw touch, without the upward shift
        // applied in Update.
        Vector3 touchPos = Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y));
        touchPos.z = 0;
        float distance = Vector2.Distance(new Vector2(touchPos.x, touchPos.y), new Vector2(transform.position.x, transform.position.y));
        return distance;
    }

    float GetSpeed()
    {
        localSpeed = speed  - GetDistance() * 0.5F;
        return localSpeed;
    }
}

/*
 * Scrolls the menu background texture upward while time is not paused. Once a run has started, a
 * touch snaps the offset to 0.7. Scrolling also stops for good when the offset passes 0.69. During
 * the main menu, a touch in the hot zone after the start deactivates the whole object 5 s later.
 * Start also turns off player control 0.1 s after load.
 */
using UnityEngine;

public class MenuBgScroller : MonoBehaviour
{
    //touch area
    public Vector2 touchPos;
    public float delta;

    public static MenuBgScroller current = null;

    public float speed;

    private float pos = 0;
	
	void Start()
	{
	    current = this;
        Invoke("DisableControl", 0.1f);
	}

    // Update is called once per frame
    void Update()
    {
        if (Time.timeScale != 0)
        {
            pos = pos + speed;
            // The offset wraps back into range, e.g. 0.98 + 0.05 = 1.03 becomes 0.03.
            if (pos > 1)
            {
                pos--;
            }
            GetComponent<Renderer>().material.mainTextureOffset = new Vector2(0, pos);

            if (Input.touchCount > 0 && MenuManagerScript.IsMainMenu)
            {
                Touch touch = Input.GetTouch(0);
                Vector3 pos = Camera.main.ScreenToWorldPoint(new Vector3(touch.position.x, touch.position.y));
                // The zone test uses the touch's world x and y against a square of half-width
                // delta around touchPos.
                if (pos.x > touchPos.x - delta && pos.x < touchPos.x + delta && pos.y > touchPos.y - delta && pos.y < touchPos.y + delta)
                {
                    if (AppSettings.IsGameStarted)
                    {
                        Invoke("Disable", 5.0f);
                    }
                }
            }
            if (Input.touchCount > 0 && AppSettings.IsGameStarted)
            {
                GetComponent<Renderer>().material.mainTextureOffset = new Vector2(0, 0.7f);
            }
            // Here pos is the scroll offset field again, not the touch point above.
            if (pos > 0.69f && AppSettings.IsGameStarted)
            {
                GetComponent<Renderer>().material.mainTextureOffset = new Vector2(0, 0.7f);
                this.enabled = false;
            }
        }
    }

    void Disable()
    {
        gameObject.SetActive(false);
    }

    void DisableControl()
    {
        ScriptManager.TurnOffControl();
    }
}

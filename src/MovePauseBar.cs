/*
 * Moves the pause bar left as AppSettings.Level gains digits, rechecking the level every frame.
 */
using UnityEngine;

public class MovePauseBar : MonoBehaviour
{

    private RectTransform rectTransform;
    private Vector3 pos1;
    private Vector3 pos2;
    private Vector3 pos3;

    // Use this for initialization
    void Start()
    {
        rectTransform = GetComponent<RectTransform>();
        pos1 = new Vector3(-55, -80, 0);
        pos2 = new Vector3(-135, -80, 0);
        pos3 = new Vector3(0, -80, 0);
    }

    // Update is called once per frame
    void Update()
    {
        // The checks run from the widest level down: level 5 gives x 0, level 42 gives x -55, and
        // 100 or more gives x -135.
        if (AppSettings.Level >= 100)
        {
            rectTransform.anchoredPosition = pos2;
        }
        else if (AppSettings.Level >= 10)
        {
            rectTransform.anchoredPosition = pos1;
        }
        else
        {
            rectTransform.anchoredPosition = pos3;
        }
    }
}

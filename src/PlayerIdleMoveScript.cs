/*
 * Moves this object upward at speed units per second once AppSettings.IsGameStarted is set.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class PlayerIdleMoveScript : MonoBehaviour {

    public float speed;

    void Update()
    {
        if (AppSettings.IsGameStarted)
        {
            transform.Translate(Vector3.up * Time.deltaTime * speed);
        }
    }
}

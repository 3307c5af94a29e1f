/*
 * At start, turns off 2D physics contacts between fixed pairs of layers by index, such as 8 with 9
 * or 11 with 12. Unlisted pairs keep their collision settings.
 */
using UnityEngine;

public class IgnoreCollisionScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
        Physics2D.IgnoreLayerCollision(0, 10);

        Physics2D.IgnoreLayerCollision(8, 9);
        Physics2D.IgnoreLayerCollision(9, 10);

        Physics2D.IgnoreLayerCollision(8, 11);
        Physics2D.IgnoreLayerCollision(8, 12);
        Physics2D.IgnoreLayerCollision(9, 11);
        Physics2D.IgnoreLayerCollision(9, 12);
        Physics2D.IgnoreLayerCollision(10, 11);
        Physics2D.IgnoreLayerCollision(11, 12);

        Physics2D.IgnoreLayerCollision(10, 14);

    }
}

/*
 * Draws Scene-view outlines for the object's 2D colliders: a blue box for a box collider and a red
 * sphere for a circle collider, both centred on the transform.
 */
using UnityEngine;

public class GizmosColliders2DScript : MonoBehaviour
{
	private BoxCollider2D box2D;
	private CircleCollider2D circle2D;

	void OnDrawGizmos()
	{
		// Looked up on every draw, so adding or removing a collider shows at once.
		box2D = GetComponent<BoxCollider2D>();
		circle2D = GetComponent<CircleCollider2D>();

		if (box2D)
		{
			Gizmos.color = Color.blue;
			Gizmos.DrawWireCube(transform.position, box2D.size);
		}
		if (circle2D)
		{
			Gizmos.color = Color.red;
			Gizmos.DrawWireSphere(transform.position, circle2D.radius);
		}
	}
}

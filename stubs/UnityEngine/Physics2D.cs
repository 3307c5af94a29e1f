// Stand-in for Unity's 2D physics, as far as the game uses it: circle triggers at their
// world positions, checked each fixed step, OnTriggerEnter2D sent on entering, and layer pairs
// that ignore each other.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Collider2D : Behaviour
	{
	}

	public class CircleCollider2D : Collider2D
	{
		public float radius = 0.5f;
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1f, 1f);
	}

	public static class Physics2D
	{
		static HashSet<(int, int)> ignored = new HashSet<(int, int)>();
		static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

		public static void IgnoreLayerCollision(int layer1, int layer2)
		{
			ignored.Add((System.Math.Min(layer1, layer2), System.Math.Max(layer1, layer2)));
		}

		public static bool GetIgnoreLayerCollision(int layer1, int layer2)
		{
			return ignored.Contains((System.Math.Min(layer1, layer2), System.Math.Max(layer1, layer2)));
		}

		internal static void Reset()
		{
			ignored.Clear();
			touching.Clear();
		}

		// One fixed step: pairs that overlap now and did not before get OnTriggerEnter2D, both ways.
		internal static void Simulate()
		{
			List<Collider2D> colliders = Host.objects.Where(o => o.activeInHierarchy)
				.SelectMany(o => o.components.OfType<Collider2D>()).Where(c => c.enabled).ToList();
			HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
			for (int i = 0; i < colliders.Count; i++)
			{
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider2D a = colliders[i], b = colliders[j];
					if (a.transform.root == b.transform.root || GetIgnoreLayerCollision(a.gameObject.layer, b.gameObject.layer)) continue;
					if (Overlap(a, b)) now.Add((a, b));
				}
			}
			foreach ((Collider2D a, Collider2D b) in now.Where(p => !touching.Contains(p)).ToList())
			{
				if (a.gameObject.activeInHierarchy && b.gameObject.activeInHierarchy) a.gameObject.SendMessage("OnTriggerEnter2D", b);
				if (a.gameObject.activeInHierarchy && b.gameObject.activeInHierarchy) b.gameObject.SendMessage("OnTriggerEnter2D", a);
			}
			touching = now;
		}

		static bool Overlap(Collider2D a, Collider2D b)
		{
			Vector3 pa = a.transform.position, pb = b.transform.position;
			float dx = System.Math.Abs(pa.x - pb.x), dy = System.Math.Abs(pa.y - pb.y);
			CircleCollider2D ca = (CircleCollider2D)a, cb = (CircleCollider2D)b;
			return dx * dx + dy * dy < (ca.radius + cb.radius) * (ca.radius + cb.radius);
		}
	}
}

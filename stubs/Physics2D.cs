// Stand-in for Unity's 2D physics: boxes that do not turn, and bodies moved one step a frame by
// their velocity and gravity, pushed out of the boxes they overlap.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public sealed class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float gravityScale = 1;
	}

	public class Collider2D : Component
	{
	}

	public sealed class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1, 1);
		public Vector2 center;

		// The box in the world: centre offset from the object's position, both scaled by its transform.
		internal (float x, float y, float halfWidth, float halfHeight) Box()
		{
			var position = transform.position;
			var scale = transform.localScale;
			return (position.x + center.x * scale.x, position.y + center.y * scale.y,
				Math.Abs(size.x * scale.x) / 2, Math.Abs(size.y * scale.y) / 2);
		}
	}

	public sealed class Collision2D
	{
		public Collider2D collider;
		public GameObject gameObject;
	}

	public struct LayerMask
	{
		// Unity's own layers; the project's layers follow from 8 on, in the order they are named.
		static readonly List<string> names = new List<string> { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "" };

		public static int NameToLayer(string layerName)
		{
			if (!names.Contains(layerName))
				names.Add(layerName);
			return names.IndexOf(layerName);
		}
	}

	public static class Physics2D
	{
		public static Vector2 gravity = new Vector2(0, -9.81f);
		static readonly HashSet<(int, int)> ignored = new HashSet<(int, int)>();
		internal static HashSet<(BoxCollider2D, BoxCollider2D)> contacts = new HashSet<(BoxCollider2D, BoxCollider2D)>();

		public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore)
		{
			if (ignore)
				ignored.UnionWith(new[] { (layer1, layer2), (layer2, layer1) });
			else
				ignored.ExceptWith(new[] { (layer1, layer2), (layer2, layer1) });
		}

		static bool Has(HashSet<(BoxCollider2D, BoxCollider2D)> pairs, (BoxCollider2D a, BoxCollider2D b) pair)
		{
			return pairs.Contains(pair) || pairs.Contains((pair.b, pair.a));
		}

		internal static void Step(float deltaTime)
		{
			var live = Host.objects.Where(o => !o.destroyed).ToList();
			var boxes = live.SelectMany(o => o.components.OfType<BoxCollider2D>()).ToList();
			var touching = new HashSet<(BoxCollider2D, BoxCollider2D)>();
			foreach (var body in live.Select(o => o.GetComponent<Rigidbody2D>()).Where(b => b != null))
			{
				body.velocity.x += gravity.x * body.gravityScale * deltaTime;
				body.velocity.y += gravity.y * body.gravityScale * deltaTime;
				var position = body.transform.position;
				position.x += body.velocity.x * deltaTime;
				position.y += body.velocity.y * deltaTime;
				body.transform.position = position;
				var own = body.GetComponent<BoxCollider2D>();
				if (own == null)
					continue;
				foreach (var other in boxes)
				{
					if (other.gameObject == body.gameObject || ignored.Contains((body.gameObject.layer, other.gameObject.layer)))
						continue;
					if (PushOut(body, own, other) && !Has(touching, (own, other)))
						touching.Add((own, other));
				}
			}
			// A body that stays on a box touches it again each step, so only new pairs enter.
			foreach (var pair in touching.Where(pair => !Has(contacts, pair)).ToList())
				Send("OnCollisionEnter2D", pair);
			foreach (var pair in contacts.Where(pair => !Has(touching, pair) && !pair.Item1.gameObject.destroyed && !pair.Item2.gameObject.destroyed).ToList())
				Send("OnCollisionExit2D", pair);
			contacts = touching;
		}

		// Moves the body out of the box along the axis it is least deep in, and stops it there.
		static bool PushOut(Rigidbody2D body, BoxCollider2D own, BoxCollider2D other)
		{
			var a = own.Box();
			var b = other.Box();
			float dx = a.x - b.x, dy = a.y - b.y;
			float overlapX = a.halfWidth + b.halfWidth - Math.Abs(dx);
			float overlapY = a.halfHeight + b.halfHeight - Math.Abs(dy);
			if (overlapX <= 0 || overlapY <= 0)
				return false;
			var position = body.transform.position;
			if (overlapX < overlapY)
			{
				float side = dx < 0 ? -1 : 1;
				position.x += side * overlapX;
				if (body.velocity.x * side < 0)
					body.velocity.x = 0;
			}
			else
			{
				float side = dy < 0 ? -1 : 1;
				position.y += side * overlapY;
				if (body.velocity.y * side < 0)
					body.velocity.y = 0;
			}
			body.transform.position = position;
			return true;
		}

		static void Send(string message, (BoxCollider2D a, BoxCollider2D b) pair)
		{
			Host.Send(pair.a.gameObject, message, new Collision2D { collider = pair.b, gameObject = pair.b.gameObject });
			Host.Send(pair.b.gameObject, message, new Collision2D { collider = pair.a, gameObject = pair.a.gameObject });
		}
	}
}

// A plain stand-in for the Unity engine's physics: gravity, a flat square floor, forces, and sphere
// touches that send OnTriggerEnter, OnCollisionEnter and OnCollisionExit. No push-apart.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public float mass = 1F;
		public bool isKinematic;

		public Vector3 position => transform.position;

		public Quaternion rotation => transform.rotation;

		/// <summary>
		/// The body moves at once here; Unity applies MovePosition during the next physics step.
		/// </summary>
		public void MovePosition(Vector3 position) => transform.position = position;

		public void MoveRotation(Quaternion rot) => transform.rotation = rot;

		public void AddForce(Vector3 force)
		{
			if(!isKinematic)
			{
				velocity += force * Time.deltaTime / mass;
			}
		}

		public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier = 0F)
		{
			float distance = Vector3.Distance(position, explosionPosition);
			// A radius of 0 pushes nothing here; in Unity it applies the full force at any
			// distance.
			if(!isKinematic && distance <= explosionRadius)
			{
				Vector3 direction = (position - explosionPosition + Vector3.up * upwardsModifier).normalized;
				velocity += direction * explosionForce * (1F - distance / explosionRadius) * Time.deltaTime / mass;
			}
		}
	}

	public class Collider : Component
	{
		public bool isTrigger;

		internal virtual float worldRadius => 0F;

		public Vector3 ClosestPointOnBounds(Vector3 position)
		{
			Vector3 c = transform.position;
			float r = worldRadius;
			return new Vector3(Mathf.Clamp(position.x, c.x - r, c.x + r), Mathf.Clamp(position.y, c.y - r, c.y + r), Mathf.Clamp(position.z, c.z - r, c.z + r));
		}
	}

	public class SphereCollider : Collider
	{
		public float radius = 0.5F;

		internal override float worldRadius => radius * Math.Max(transform.localScale.x, Math.Max(transform.localScale.y, transform.localScale.z));
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	public struct LayerMask
	{
		static List<string> layers = new List<string> { "Default" };

		public int value;

		/// <summary>
		/// Unity's GetMask returns an int and knows only the project's layers; here an unknown name
		/// gets the next free bit on first use.
		/// </summary>
		public static LayerMask GetMask(params string[] layerNames)
		{
			LayerMask mask = new LayerMask();
			foreach(string layer in layerNames)
			{
				if(!layers.Contains(layer))
				{
					layers.Add(layer);
				}
				mask.value |= 1 << layers.IndexOf(layer);
			}
			return mask;
		}
	}

	public static class Physics
	{
		// Each touching pair, and whether it is a trigger touch.
		internal static Dictionary<(Collider, Collider), bool> touches = new Dictionary<(Collider, Collider), bool>();

		static List<T> All<T>() => Engine.Components<T>(Engine.Objects);

		public static Collider[] OverlapSphere(Vector3 position, float radius) => All<Collider>().Where(c => Vector3.Distance(c.transform.position, position) <= radius + c.worldRadius).ToArray();

		internal static void Step()
		{
			foreach(Rigidbody body in All<Rigidbody>().Where(b => !b.isKinematic))
			{
				float above = body.position.y;
				// Every non-kinematic body falls, since this stub has no useGravity switch.
				body.velocity.y -= 9.81F * Time.deltaTime;
				body.transform.position += body.velocity * Time.deltaTime;
				Vector3 p = body.position;
				Collider sphere = body.GetComponent<Collider>();
				if(sphere && !sphere.isTrigger && above >= 0F && p.y < sphere.worldRadius && Math.Abs(p.x) <= Engine.floorHalfSize && Math.Abs(p.z) <= Engine.floorHalfSize)
				{
					body.transform.position = new Vector3(p.x, sphere.worldRadius, p.z);
					body.velocity.y = Math.Max(body.velocity.y, 0F);
				}
			}

			List<Collider> colliders = All<Collider>();
			Dictionary<(Collider, Collider), bool> now = new Dictionary<(Collider, Collider), bool>();
			for(int i = 0; i < colliders.Count; i++)
			{
				for(int j = i + 1; j < colliders.Count; j++)
				{
					Collider a = colliders[i], b = colliders[j];
					if((a.GetComponent<Rigidbody>() || b.GetComponent<Rigidbody>()) && Vector3.Distance(a.transform.position, b.transform.position) < a.worldRadius + b.worldRadius)
					{
						now[(a, b)] = a.isTrigger || b.isTrigger;
					}
				}
			}
			foreach(var touch in touches.Where(t => !t.Value && (!now.TryGetValue(t.Key, out bool trigger) || trigger)))
			{
				Send(touch.Key, "OnCollisionExit");
			}
			var old = touches;
			touches = now;
			foreach(var touch in now.Where(t => !old.TryGetValue(t.Key, out bool was) || was != t.Value))
			{
				Send(touch.Key, touch.Value ? "OnTriggerEnter" : "OnCollisionEnter");
			}
		}

		static void Send((Collider, Collider) pair, string message)
		{
			foreach((Collider self, Collider other) in new[] { pair, (pair.Item2, pair.Item1) })
			{
				self.gameObject.SendMessage(message, message == "OnTriggerEnter" ? other : new Collision { gameObject = other.gameObject });
			}
		}
	}
}

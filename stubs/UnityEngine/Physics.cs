// Stands in for the Unity engine (UnityEngine): plain box physics with triggers, collisions and raycasts.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public enum ForceMode
	{
		Force = 0,
		Impulse = 1,
		Acceleration = 5
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool useGravity = true;
		public bool isKinematic;
		public float mass = 1f;

		public void AddForce(Vector3 force)
		{
			AddForce(force, ForceMode.Force);
		}

		/// <summary>
		/// Changes velocity at once, so it reads back changed right after the call; Unity holds
		/// forces until the next physics step.
		/// </summary>
		public void AddForce(Vector3 force, ForceMode mode)
		{
			if (isKinematic)
			{
				return;
			}
			switch (mode)
			{
				case ForceMode.Force:
					velocity += force * (Time.fixedDeltaTime / mass);
					break;
				case ForceMode.Acceleration:
					velocity += force * Time.fixedDeltaTime;
					break;
				case ForceMode.Impulse:
					velocity += force / mass;
					break;
				default:
					velocity += force;
					break;
			}
		}

		/// <summary>A push away from the point, falling off linearly to nothing at the radius.</summary>
		public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius)
		{
			Vector3 away = transform.position - explosionPosition;
			float distance = away.magnitude;
			if (explosionRadius > 0f && distance > explosionRadius)
			{
				return;
			}
			float falloff = explosionRadius > 0f ? 1f - distance / explosionRadius : 1f;
			AddForce((distance > 0f ? away / distance : Vector3.up) * (explosionForce * falloff), ForceMode.Force);
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;

		/// <summary>The Rigidbody on this object or the nearest parent.</summary>
		public Rigidbody attachedRigidbody
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent)
				{
					Rigidbody rb = t.GetComponent<Rigidbody>();
					if (rb != null)
					{
						return rb;
					}
				}
				return null;
			}
		}

		internal virtual Vector3 LocalCenter
		{
			get { return Vector3.zero; }
		}

		internal virtual Vector3 LocalSize
		{
			get { return Vector3.one; }
		}

		/// <summary>The world-space box around the collider's local box.</summary>
		public Bounds bounds
		{
			get
			{
				Vector3 c = LocalCenter, e = LocalSize * 0.5f;
				Bounds b = new Bounds(transform.TransformPoint(c), Vector3.zero);
				for (int i = 0; i < 8; i++)
				{
					Vector3 corner = new Vector3((i & 1) == 0 ? -e.x : e.x, (i & 2) == 0 ? -e.y : e.y, (i & 4) == 0 ? -e.z : e.z);
					b.Encapsulate(transform.TransformPoint(c + corner));
				}
				return b;
			}
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public Vector3 size = Vector3.one;

		internal override Vector3 LocalCenter
		{
			get { return center; }
		}

		internal override Vector3 LocalSize
		{
			get { return size; }
		}
	}

	public class SphereCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public float radius = 0.5f;

		internal override Vector3 LocalCenter
		{
			get { return center; }
		}

		internal override Vector3 LocalSize
		{
			// The sphere is handled as the box around it, so overlaps and raycasts reach its
			// corners, unlike Unity's true sphere.
			get { return Vector3.one * (radius * 2f); }
		}
	}

	public class MeshCollider : Collider
	{
		public bool convex;
		/// <summary>The mesh's local box; a host may set it for a mesh other than the unit one.</summary>
		public Vector3 meshSize = Vector3.one;

		internal override Vector3 LocalSize
		{
			// Only this box stands for the mesh; Unity tests against the mesh's own shape.
			get { return meshSize; }
		}
	}

	public struct ContactPoint
	{
		public Vector3 point;
		public Vector3 normal;
		public Collider thisCollider;
		public Collider otherCollider;
	}

	public class Collision
	{
		public Collider collider;
		public Rigidbody rigidbody;
		public Vector3 relativeVelocity;
		public ContactPoint[] contacts;

		public GameObject gameObject
		{
			get { return collider.gameObject; }
		}
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public Vector3 normal;
		public float distance;
		public Collider collider;
	}

	public struct LayerMask
	{
		int mask;

		public int value
		{
			get { return mask; }
		}

		public static implicit operator LayerMask(int i)
		{
			return new LayerMask { mask = i };
		}

		static Dictionary<string, int> layers;

		/// <summary>Reads the project's layer settings file beside the game.</summary>
		public static int NameToLayer(string layerName)
		{
			if (layers == null)
			{
				layers = new Dictionary<string, int>();
				string path = Path.Combine(Engine.DataPath, "ProjectSettings", "TagManager.txt");
				// The file is read only on the first call; if it is missing, File.ReadAllLines
				// throws, where Unity just returns -1 for an unknown name.
				foreach (string line in File.ReadAllLines(path))
				{
					string l = line.Trim();
					int space = l.IndexOf(' ');
					if (l.Length == 0 || l.StartsWith("#") || space < 0)
					{
						continue;
					}
					layers[l.Substring(space + 1).Trim()] = int.Parse(l.Substring(0, space));
				}
			}
			return layers.TryGetValue(layerName, out int layer) ? layer : -1;
		}
	}

	public static class Physics
	{
		public const int IgnoreRaycastLayer = 1 << 2;
		public const int DefaultRaycastLayers = ~IgnoreRaycastLayer;
		public static Vector3 gravity = new Vector3(0f, -9.81f, 0f);
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		internal static void Reset()
		{
			touching = new HashSet<(Collider, Collider)>();
		}

		/// <summary>Moves the bodies, then sends trigger and collision messages for boxes that began or ended overlapping.</summary>
		internal static void Simulate(float dt)
		{
			foreach (GameObject go in Engine.objects.ToArray())
			{
				if (go.destroyed || !go.activeInHierarchy)
				{
					continue;
				}
				Rigidbody rb = go.GetComponent<Rigidbody>();
				if (rb != null && !rb.isKinematic)
				{
					if (rb.useGravity)
					{
						rb.velocity += gravity * dt;
					}
					// Bodies pass through each other here: overlaps only raise messages, and
					// Unity's pushing apart of colliding bodies does not happen.
					go.transform.position += rb.velocity * dt;
				}
			}
			List<Collider> cols = Engine.Live<Collider>(col => col.enabled);
			Bounds[] boxes = new Bounds[cols.Count];
			Rigidbody[] bodies = new Rigidbody[cols.Count];
			for (int i = 0; i < cols.Count; i++)
			{
				boxes[i] = cols[i].bounds;
				bodies[i] = cols[i].attachedRigidbody;
			}
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			List<(Collider, Collider, bool)> enter = new List<(Collider, Collider, bool)>();
			for (int i = 0; i < cols.Count; i++)
			{
				for (int j = i + 1; j < cols.Count; j++)
				{
					Rigidbody a = bodies[i], b = bodies[j];
					if ((a == null && b == null) || (a != null && a == b) || !boxes[i].Intersects(boxes[j]))
					{
						continue;
					}
					bool trigger = cols[i].isTrigger || cols[j].isTrigger;
					bool dynamic = (a != null && !a.isKinematic) || (b != null && !b.isKinematic);
					if (!trigger && !dynamic)
					{
						continue;
					}
					(Collider, Collider) pair = (cols[i], cols[j]);
					now.Add(pair);
					if (!touching.Contains(pair))
					{
						enter.Add((cols[i], cols[j], trigger));
					}
				}
			}
			// No Stay messages are sent while a pair keeps overlapping, unlike Unity's
			// OnTriggerStay and OnCollisionStay on each physics step.
			HashSet<(Collider, Collider)> before = touching;
			touching = now;
			foreach ((Collider, Collider, bool) e in enter)
			{
				if (e.Item3)
				{
					Trigger(e.Item1, e.Item2, "OnTriggerEnter");
				}
				else
				{
					Collide(e.Item1, e.Item2, "OnCollisionEnter");
				}
			}
			foreach ((Collider, Collider) pair in before)
			{
				if (now.Contains(pair) || !pair.Item1 || !pair.Item2 || !pair.Item1.gameObject.activeInHierarchy || !pair.Item2.gameObject.activeInHierarchy)
				{
					continue;
				}
				if (pair.Item1.isTrigger || pair.Item2.isTrigger)
				{
					Trigger(pair.Item1, pair.Item2, "OnTriggerExit");
				}
				else
				{
					Collide(pair.Item1, pair.Item2, "OnCollisionExit");
				}
			}
		}

		static void Trigger(Collider a, Collider b, string message)
		{
			if (a && b)
			{
				Engine.SendToObject(a.gameObject, message, b);
			}
			if (a && b)
			{
				Engine.SendToObject(b.gameObject, message, a);
			}
		}

		static void Collide(Collider a, Collider b, string message)
		{
			Bounds ba = a.bounds, bb = b.bounds;
			Vector3 point = (ba.ClosestPoint(bb.center) + bb.ClosestPoint(ba.center)) * 0.5f;
			// Both sides are measured before either hears of it, as a script may change a velocity.
			Collision forA = Contact(a, b, ba.center - bb.center, point);
			Collision forB = Contact(b, a, bb.center - ba.center, point);
			Deliver(a, forA, message);
			Deliver(b, forB, message);
		}

		/// <summary>What one side is told of the other.</summary>
		static Collision Contact(Collider self, Collider other, Vector3 away, Vector3 point)
		{
			Rigidbody mine = self.attachedRigidbody, theirs = other.attachedRigidbody;
			return new Collision
			{
				collider = other,
				rigidbody = theirs,
				relativeVelocity = (theirs == null ? Vector3.zero : theirs.velocity) - (mine == null ? Vector3.zero : mine.velocity),
				contacts = new[] { new ContactPoint { point = point, normal = away.normalized, thisCollider = self, otherCollider = other } }
			};
		}

		/// <summary>To the collider's object, and to its Rigidbody's object when that is another.</summary>
		static void Deliver(Collider self, Collision collision, string message)
		{
			Engine.SendToObject(self.gameObject, message, collision);
			Rigidbody body = self.attachedRigidbody;
			if (body != null && body.gameObject != self.gameObject)
			{
				Engine.SendToObject(body.gameObject, message, collision);
			}
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			return Raycast(ray.origin, ray.direction, out hitInfo, float.PositiveInfinity, DefaultRaycastLayers);
		}

		/// <summary>The nearest box along the ray on the masked layers, triggers included.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			hitInfo = new RaycastHit();
			Ray ray = new Ray(origin, direction);
			float best = float.PositiveInfinity;
			foreach (Collider c in Engine.Live<Collider>(col => col.enabled))
			{
				if ((layerMask & (1 << c.gameObject.layer)) == 0)
				{
					continue;
				}
				// A ray that starts inside a box hits it at distance 0 here, where Unity misses
				// colliders the ray starts in.
				if (c.bounds.IntersectRay(ray, out float d) && d <= maxDistance && d < best)
				{
					best = d;
					hitInfo.collider = c;
					hitInfo.distance = d;
					hitInfo.point = ray.GetPoint(d);
					// This is always the reversed ray direction, not the surface normal Unity
					// reports.
					hitInfo.normal = -ray.direction;
				}
			}
			return hitInfo.collider != null;
		}
	}
}

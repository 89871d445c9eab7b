// Stands in for the Unity editor's scene files: small helpers that the scene and prefab builders share.
using UnityEngine;

namespace Player
{
	static class Build
	{
		/// <summary>A new object at a local position under the parent (world position when there is none).</summary>
		public static GameObject Obj(string name, GameObject parent = null, float x = 0f, float y = 0f, float z = 0f, string tag = null, int layer = 0)
		{
			GameObject go = new GameObject(name);
			if (parent != null)
			{
				go.transform.parent = parent.transform;
			}
			go.transform.localPosition = new Vector3(x, y, z);
			if (tag != null)
			{
				go.tag = tag;
			}
			go.layer = layer;
			return go;
		}

		/// <summary>A renderer with its own blank material, named after the object.</summary>
		public static MeshRenderer Render(GameObject go)
		{
			MeshRenderer r = go.AddComponent<MeshRenderer>();
			r.sharedMaterial = new Material(go.name);
			return r;
		}

		/// <summary>A renderable object: Obj plus Render.</summary>
		public static GameObject Quad(string name, GameObject parent = null, float x = 0f, float y = 0f, float z = 0f, string tag = null, int layer = 0)
		{
			GameObject go = Obj(name, parent, x, y, z, tag, layer);
			Render(go);
			return go;
		}

		public static BoxCollider Box(GameObject go, float sx, float sy, float sz, bool trigger = false)
		{
			BoxCollider b = go.AddComponent<BoxCollider>();
			b.size = new Vector3(sx, sy, sz);
			b.isTrigger = trigger;
			return b;
		}

		public static Rigidbody Body(GameObject go, bool kinematic = true)
		{
			Rigidbody rb = go.AddComponent<Rigidbody>();
			rb.isKinematic = kinematic;
			rb.useGravity = !kinematic;
			return rb;
		}

		public static ParticleSystem Particles(GameObject go)
		{
			return go.AddComponent<ParticleSystem>();
		}

		/// <summary>A blank placeholder for a texture that a scene assigns in the inspector.</summary>
		public static Texture2D Tex(string name)
		{
			Texture2D t = new Texture2D(1, 1);
			t.name = name;
			return t;
		}

		public static int Layer(string name)
		{
			return LayerMask.NameToLayer(name);
		}
	}
}

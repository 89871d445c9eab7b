// Stands in for the Unity engine (UnityEngine): assets, renderers, lights, particles, audio and cameras.
using System;

namespace UnityEngine
{
	public enum PrimitiveType
	{
		Quad = 5
	}

	[Flags]
	public enum DepthTextureMode
	{
		None = 0,
		Depth = 1
	}

	public class Texture : Object
	{
		public int width = 1;
		public int height = 1;
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}

		internal Texture2D(string name)
		{
			this.name = name;
		}
	}

	public class AudioClip : Object
	{
		internal AudioClip(string name)
		{
			this.name = name;
		}
	}

	public class Material : Object
	{
		public Color color = Color.white;

		public Material(string name)
		{
			this.name = name;
		}

		public Material(Material source)
		{
			name = source.name;
			color = source.color;
		}
	}

	public class GUISkin : Object
	{
	}

	public class MeshFilter : Component
	{
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material sharedMaterial;
		bool instanced;
		public bool receiveShadows = true;
		public Rendering.ShadowCastingMode shadowCastingMode = Rendering.ShadowCastingMode.On;

		/// <summary>As Unity does, the first read gives this renderer its own copy of the shared material.</summary>
		public Material material
		{
			get
			{
				if (!instanced && sharedMaterial != null)
				{
					sharedMaterial = new Material(sharedMaterial);
					instanced = true;
				}
				return sharedMaterial;
			}
			set
			{
				sharedMaterial = value;
				instanced = true;
			}
		}

		/// <summary>Seen by a camera: the renderer is on, its object active, and inside the main camera's view.</summary>
		public bool isVisible
		{
			get
			{
				Camera cam = Camera.main;
				if (!enabled || !gameObject.activeInHierarchy || cam == null)
				{
					return false;
				}
				Vector3 p = cam.WorldToScreenPoint(transform.position);
				return p.z > 0 && p.x >= 0 && p.x <= Screen.width && p.y >= 0 && p.y <= Screen.height;
			}
		}

		internal override Component CloneFor(GameObject owner)
		{
			Renderer r = (Renderer)base.CloneFor(owner);
			r.instanced = false;
			return r;
		}
	}

	public class MeshRenderer : Renderer
	{
	}

	public class Light : Behaviour
	{
		public float intensity = 1f;
		public float range = 10f;
	}

	public class ParticleSystem : Component
	{
		public float emissionRate = 10f;
		public float startSpeed = 5f;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public float pitch = 1f;
		public bool mute;
		public bool loop;
		public bool isPlaying;

		public void Play()
		{
			isPlaying = true;
			if (!mute && enabled && gameObject.activeInHierarchy)
			{
				Engine.Sound(clip, volume);
			}
		}

		public void PlayOneShot(AudioClip clip, float volumeScale)
		{
			if (!mute && enabled && gameObject.activeInHierarchy)
			{
				Engine.Sound(clip, volume * volumeScale);
			}
		}
	}

	public class AudioListener : Behaviour
	{
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;
		public float nearClipPlane = 0.3f;
		public float depth;
		public DepthTextureMode depthTextureMode;

		/// <summary>The first enabled camera of an active object tagged MainCamera.</summary>
		public static Camera main
		{
			get
			{
				foreach (GameObject go in Engine.objects)
				{
					if (!go.destroyed && go.tag == "MainCamera" && go.activeInHierarchy)
					{
						Camera c = go.GetComponent<Camera>();
						if (c != null && c.enabled)
						{
							return c;
						}
					}
				}
				return null;
			}
		}

		float TanHalf
		{
			get { return Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad); }
		}

		float Aspect
		{
			get { return (float)Screen.width / Screen.height; }
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float z = local.z == 0f ? 1e-6f : local.z;
			float nx = local.x / (z * TanHalf * Aspect);
			float ny = local.y / (z * TanHalf);
			return new Vector3((nx + 1f) * 0.5f * Screen.width, (ny + 1f) * 0.5f * Screen.height, local.z);
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			float nx = position.x / Screen.width * 2f - 1f;
			float ny = position.y / Screen.height * 2f - 1f;
			Vector3 local = new Vector3(nx * TanHalf * Aspect, ny * TanHalf, 1f);
			Vector3 origin = transform.position + transform.rotation * (local * nearClipPlane);
			return new Ray(origin, transform.rotation * local);
		}
	}

	public static class QualitySettings
	{
		public static int vSyncCount = 1;
	}
}

namespace UnityEngine.Rendering
{
	public enum ShadowCastingMode
	{
		Off = 0,
		On = 1
	}
}

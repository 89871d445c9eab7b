// Stands in for the Unity engine (UnityEngine): time, input, screen, application, prefs and resources.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	public enum RuntimePlatform
	{
		IPhonePlayer = 8,
		Android = 11,
		LinuxPlayer = 13
	}

	public enum NetworkReachability
	{
		NotReachable = 0,
		ReachableViaLocalAreaNetwork = 2
	}

	public enum TouchPhase
	{
		Began = 0,
		Moved = 1,
		Stationary = 2,
		Ended = 3
	}

	public static class Time
	{
		public const float Step = 1f / 60f;
		public static float timeScale = 1f;
		public static float time { get; private set; }
		public static float deltaTime { get; private set; }
		public static float fixedDeltaTime = 0.02f;

		internal static void Advance()
		{
			// Each frame lasts a fixed 1/60 s scaled by timeScale, unlike Unity, whose deltaTime
			// is the measured length of the last frame.
			deltaTime = Step * timeScale;
			time += deltaTime;
		}

		internal static void Reset()
		{
			timeScale = 1f;
			time = 0f;
			deltaTime = 0f;
		}
	}

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public Vector2 deltaPosition;
		public TouchPhase phase;
		public int tapCount;
	}

	public static class Input
	{
		static Vector3 mouse;
		static bool held, wasHeld, down, up;
		static List<Touch> touches = new List<Touch>();
		static List<Vector2> hostTouches = new List<Vector2>();
		static List<Vector2> lastTouches = new List<Vector2>();

		public static Vector3 mousePosition
		{
			get { return mouse; }
		}

		public static bool GetMouseButton(int button)
		{
			// Only the left button (0) is tracked, so other buttons always read false here, unlike
			// Unity, which reports buttons 1 and 2 as well.
			return button == 0 && held;
		}

		public static bool GetMouseButtonDown(int button)
		{
			return button == 0 && down;
		}

		public static bool GetMouseButtonUp(int button)
		{
			return button == 0 && up;
		}

		public static bool GetButtonDown(string buttonName)
		{
			// Any name other than Fire1 gives false in this stub, unlike Unity, which throws for a
			// button not set up in its input settings.
			return buttonName == "Fire1" && down;
		}

		public static int touchCount
		{
			get { return touches.Count; }
		}

		public static Touch GetTouch(int index)
		{
			return touches[index];
		}

		/// <summary>The host moves the mouse (y up from the bottom) and sets the left button.</summary>
		public static void SetMouse(float x, float y, bool pressed)
		{
			mouse = new Vector3(x, y, 0f);
			held = pressed;
		}

		/// <summary>The host sets the fingers on the screen this frame (none lifts them all).</summary>
		public static void SetTouches(params Vector2[] positions)
		{
			hostTouches = new List<Vector2>(positions);
		}

		internal static void BeginFrame()
		{
			down = held && !wasHeld;
			up = !held && wasHeld;
			wasHeld = held;
			touches = new List<Touch>();
			for (int i = 0; i < Math.Max(hostTouches.Count, lastTouches.Count); i++)
			{
				bool now = i < hostTouches.Count, before = i < lastTouches.Count;
				Vector2 p = now ? hostTouches[i] : lastTouches[i];
				Vector2 delta = now && before ? p - lastTouches[i] : Vector2.zero;
				TouchPhase phase = !before ? TouchPhase.Began : !now ? TouchPhase.Ended : delta.magnitude > 0f ? TouchPhase.Moved : TouchPhase.Stationary;
				// tapCount is always 1 here, unlike Unity, which counts quick repeated taps.
				touches.Add(new Touch { fingerId = i, position = p, deltaPosition = delta, phase = phase, tapCount = 1 });
			}
			lastTouches = new List<Vector2>(hostTouches);
		}

		internal static void Reset()
		{
			mouse = Vector3.zero;
			held = wasHeld = down = up = false;
			touches = new List<Touch>();
			hostTouches = new List<Vector2>();
			lastTouches = new List<Vector2>();
		}
	}

	public static class Screen
	{
		/// <summary>
		/// A fixed 1280 by 720 that code may overwrite, unlike Unity, whose read-only properties
		/// report the real window size.
		/// </summary>
		public static int width = 1280;
		public static int height = 720;
	}

	public static class Application
	{
		public static int targetFrameRate = -1;

		public static RuntimePlatform platform
		{
			get { return Engine.Platform; }
		}

		public static NetworkReachability internetReachability
		{
			get { return Engine.Reachability; }
		}

		/// <summary>Takes effect after the current frame: the loaded scenes go and the named one is built.</summary>
		public static void LoadLevel(string name)
		{
			Engine.RequestLoad(name, false);
		}

		public static void LoadLevelAdditive(string name)
		{
			Engine.RequestLoad(name, true);
		}

		public static void OpenURL(string url)
		{
			Engine.OpenUrl(url);
		}

		public static void Quit()
		{
			Engine.Quit();
		}
	}

	/// <summary>Int and string values kept in a plain key=value file that the host names; a string's value is quoted.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, object> values;

		static Dictionary<string, object> Values
		{
			get
			{
				if (values == null)
				{
					values = new Dictionary<string, object>();
					if (File.Exists(Engine.PrefsPath))
					{
						foreach (string line in File.ReadAllLines(Engine.PrefsPath))
						{
							int eq = line.IndexOf('=');
							if (eq > 0)
							{
								string v = line.Substring(eq + 1);
								values[line.Substring(0, eq)] = v.StartsWith("\"") ? v.Trim('"') : int.Parse(v, CultureInfo.InvariantCulture);
							}
						}
					}
				}
				return values;
			}
		}

		/// <summary>Drops the values held in memory, so the next read comes from the file.</summary>
		public static void Reload()
		{
			values = null;
		}

		public static int GetInt(string key)
		{
			return GetInt(key, 0);
		}

		public static int GetInt(string key, int defaultValue)
		{
			return Values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			Values[key] = value;
		}

		public static bool HasKey(string key)
		{
			return Values.ContainsKey(key);
		}

		public static void Save()
		{
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, object> pair in Values)
			{
				lines.Add(pair.Key + "=" + (pair.Value is int i ? i.ToString(CultureInfo.InvariantCulture) : "\"" + pair.Value + "\""));
			}
			File.WriteAllLines(Engine.PrefsPath, lines);
		}
	}

	/// <summary>Finds placeholder files under Resources/, or a prefab the host registered.</summary>
	public static class Resources
	{
		static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

		public static Object Load(string path)
		{
			return Load(path, typeof(Object));
		}

		public static Object Load(string path, Type systemTypeInstance)
		{
			Object found = Engine.Prefab(path);
			if (found == null && !loaded.TryGetValue(path, out found))
			{
				found = FromFile(path);
				if (found != null)
				{
					loaded[path] = found;
				}
			}
			return found != null && systemTypeInstance.IsInstanceOfType(found) ? found : null;
		}

		static Object FromFile(string path)
		{
			string basePath = Path.Combine(Engine.ResourcesFolder, path);
			string name = Path.GetFileName(path);
			if (File.Exists(basePath + ".png"))
			{
				return new Texture2D(name);
			}
			if (File.Exists(basePath + ".wav"))
			{
				return new AudioClip(name);
			}
			if (File.Exists(basePath + ".mat"))
			{
				return new Material(name);
			}
			if (File.Exists(basePath + ".guiskin"))
			{
				return new GUISkin { name = name };
			}
			return null;
		}

		/// <summary>
		/// Does nothing in this stub, unlike Unity, which frees assets no longer referenced and
		/// returns an AsyncOperation.
		/// </summary>
		public static void UnloadUnusedAssets()
		{
		}
	}
}

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
	/// <summary>Drives the game through the player's scenes, as a user would: a fresh start, frames, clicks.</summary>
	public static class Play
	{
		/// <summary>A fresh player with its own empty prefs file, then the named scene loaded (none for null).</summary>
		public static void Start(string scene, params (string key, int value)[] prefs)
		{
			Engine.PrefsPath = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid().ToString("N") + ".txt");
			Engine.Reachability = NetworkReachability.NotReachable;
			Engine.Platform = RuntimePlatform.LinuxPlayer;
			Errors.Clear();
			Engine.Error = s => Errors.Add(s);
			Player.Scenes.RegisterAll();
			foreach ((string key, int value) in prefs)
			{
				PlayerPrefs.SetInt(key, value);
			}
			UnityEngine.Random.InitState(1);
			if (scene != null)
			{
				Engine.LoadScene(scene);
				Engine.Step();
			}
		}

		/// <summary>A level as LevelLoader starts it after the menus: its name in CurrenLevelString (the scene's own unless
		/// given) and a fresh run's state (a whole plane, three lives, no game over), the sound on or off. A null scene
		/// leaves the loading to the caller.</summary>
		public static void StartLevel(string scene, string level = null, bool audio = true)
		{
			GlobalData.CurrenLevelString = level ?? scene;
			GlobalData.Platform = "Windows";
			GlobalData.levelState = null;
			GlobalData.audioState = audio;
			GlobalData.playerHealth = 100f;
			GlobalData.playerFuel = 100f;
			GlobalData.playerLives = 3;
			GlobalData.playerIsAlive = true;
			GlobalData.gameOver = false;
			GlobalData.levelComplete = false;
			GlobalData.gameComplete = false;
			Start(scene);
		}

		public static readonly List<string> Errors = new List<string>();

		public static void Wait(float seconds)
		{
			Engine.Run(seconds);
		}

		/// <summary>Press and release the left button at a GUI point (y down from the top, as GUI rects count).</summary>
		public static void Click(float x, float guiY)
		{
			Input.SetMouse(x, Screen.height - guiY, true);
			Engine.Step();
			Input.SetMouse(x, Screen.height - guiY, false);
			Engine.Step();
		}

		public static void Click(Rect r)
		{
			Click(r.center.x, r.center.y);
		}

		public static void Hold(float x, float guiY, float seconds)
		{
			Input.SetMouse(x, Screen.height - guiY, true);
			Engine.Run(seconds);
			Input.SetMouse(x, Screen.height - guiY, false);
			Engine.Step();
		}

		public static IEnumerable<GuiDraw> Draws(string kind = null)
		{
			return Engine.Draws.Where(d => kind == null || d.Kind == kind);
		}

		/// <summary>The rect of the first draw with this text (a labelled box or button).</summary>
		public static Rect Find(string text)
		{
			return Engine.Draws.First(d => d.Text == text).Rect;
		}

		public static bool Shows(string text)
		{
			return Engine.Draws.Any(d => d.Text.Contains(text));
		}

		public static GameObject Obj(string path)
		{
			return GameObject.Find(path);
		}

		public static T Get<T>(string path)
		{
			return GameObject.Find(path).GetComponent<T>();
		}

		/// <summary>Runs frames until the condition holds, at most the given seconds; true if it held.</summary>
		public static bool Until(Func<bool> condition, float seconds)
		{
			for (int i = 0; i < seconds * 60; i++)
			{
				if (condition())
				{
					return true;
				}
				Engine.Step();
			}
			return condition();
		}

		public static void NoErrors()
		{
			Assert.True(Errors.Count == 0, string.Join("\n", Errors));
		}

		/// <summary>Holds the joystick until the plane leaves the deck, climbs a second, then lets go; it flies on towards -x.</summary>
		public static UserInput TakeOff()
		{
			UserInput plane = Get<UserInput>("Player");
			Input.SetMouse(150f, 150f, true);
			Assert.True(Until(() => !plane.playerLanded, 10f));
			Wait(1f);
			Input.SetMouse(150f, 150f, false);
			Wait(0.5f);
			return plane;
		}
	}
}

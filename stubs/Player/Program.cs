// Stands in for the Unity player: starts the game, reads typed commands and prints what the screen shows.
using System;
using System.Globalization;
using System.IO;
using UnityEngine;

namespace Player
{
	public static class Program
	{
		static bool android;

		public static int Main(string[] args)
		{
			string first = "IntroPage";
			foreach (string arg in args)
			{
				if (arg.Equals("android", StringComparison.OrdinalIgnoreCase))
				{
					android = true;
				}
				else
				{
					first = arg;
				}
			}
			Engine.PrefsPath = Path.Combine(Directory.GetCurrentDirectory(), "playerprefs.txt");
			Scenes.RegisterAll();
			Engine.Platform = android ? RuntimePlatform.Android : RuntimePlatform.LinuxPlayer;
			Engine.Report = Console.WriteLine;
			Engine.Error = s => Console.Error.WriteLine("error " + s);
			if (!Engine.HasScene(first))
			{
				Console.WriteLine("error no scene named " + first);
				return 1;
			}
			Engine.LoadScene(first);
			Engine.Step();
			string line;
			while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
			{
				string[] w = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
				if (w.Length == 0 || w[0].StartsWith("#"))
				{
					continue;
				}
				Console.WriteLine("> " + line.Trim());
				if (w[0] == "quit")
				{
					break;
				}
				try
				{
					Run(w);
				}
				catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
				{
					Console.WriteLine("usage: wait S | click X Y | hold X Y S | drag X1 Y1 X2 Y2 S | touch X Y S | look | quit");
					continue;
				}
				Show();
			}
			// Unity writes the preferences to disk when the application quits.
			PlayerPrefs.Save();
			return 0;
		}

		static float F(string s)
		{
			return float.Parse(s, CultureInfo.InvariantCulture);
		}

		static void Press(float x, float y, bool down)
		{
			if (android)
			{
				if (down)
				{
					Input.SetTouches(new Vector2(x, y));
				}
				else
				{
					Input.SetTouches();
				}
			}
			// Touches also drive the mouse, as Unity simulates the mouse with the first touch.
			Input.SetMouse(x, y, down);
		}

		static void Frames(float seconds)
		{
			int frames = Math.Max(1, (int)Math.Round(seconds * 60f));
			for (int i = 0; i < frames && !Engine.QuitRequested; i++)
			{
				Engine.Step();
			}
		}

		static void Run(string[] w)
		{
			switch (w[0])
			{
				case "wait":
					Frames(F(w[1]));
					break;
				case "click":
					Press(F(w[1]), F(w[2]), true);
					Engine.Step();
					Press(F(w[1]), F(w[2]), false);
					Engine.Step();
					break;
				case "hold":
				case "touch":
					Press(F(w[1]), F(w[2]), true);
					Frames(F(w[3]));
					Press(F(w[1]), F(w[2]), false);
					Engine.Step();
					break;
				case "drag":
					int frames = Math.Max(1, (int)Math.Round(F(w[5]) * 60f));
					for (int i = 0; i <= frames; i++)
					{
						float t = (float)i / frames;
						Press(F(w[1]) + (F(w[3]) - F(w[1])) * t, F(w[2]) + (F(w[4]) - F(w[2])) * t, true);
						Engine.Step();
					}
					Press(F(w[3]), F(w[4]), false);
					Engine.Step();
					break;
				case "look":
					Look();
					break;
				default:
					throw new FormatException();
			}
		}

		/// <summary>One line per GUI draw of the last frame.</summary>
		static void Show()
		{
			foreach (GuiDraw d in Engine.Draws)
			{
				Console.WriteLine("  " + d);
			}
		}

		/// <summary>Each active object with an enabled renderer, as the renderer would show it.</summary>
		static void Look()
		{
			foreach (GameObject go in Engine.Objects())
			{
				Renderer r = go.GetComponent<Renderer>();
				if (r != null && r.enabled && go.activeInHierarchy)
				{
					Vector3 p = go.transform.position;
					Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "  {0} [{1}] ({2:0.00}, {3:0.00}, {4:0.00})", go.name, go.tag, p.x, p.y, p.z));
				}
			}
		}
	}
}

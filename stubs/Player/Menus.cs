// Stands in for the Unity editor's scene files of the menus: IntroPage, LevelLoader, MainGameMenu, LevelSelect and levelMap.
using UnityEngine;

namespace Player
{
	public static class Menus
	{
		public static void Register()
		{
			Engine.RegisterScene("IntroPage", IntroPage);
			Engine.RegisterScene("LevelLoader", LevelLoader);
			Engine.RegisterScene("MainGameMenu", MainGameMenu);
			Engine.RegisterScene("LevelSelect", LevelSelect);
			Engine.RegisterScene("levelMap", LevelMap);
		}

		/// <summary>The scene camera that the menu scripts find by name and through Camera.main.</summary>
		static GameObject MainCamera(float x, float y, float z)
		{
			GameObject go = Build.Obj("Main Camera", null, x, y, z, "MainCamera");
			go.AddComponent<Camera>();
			return go;
		}

		/// <summary>The consent notice, then LevelLoader towards MainGameMenu (IntroPage.cs:47-53,132-135).</summary>
		static void IntroPage()
		{
			MainCamera(0f, 0f, -10f);
			global::IntroPage page = Build.Obj("IntroPage").AddComponent<global::IntroPage>();
			page.mapLoadingImageBackground = Build.Tex("loadingBackground");
		}

		/// <summary>The loading screen that loads GlobalData.CurrenLevelString plus levelMap (SceneLoader.cs:24-25,44-45).</summary>
		static void LevelLoader()
		{
			SceneLoader loader = Build.Obj("SceneLoader").AddComponent<SceneLoader>();
			loader.mapLoadingImageBackground = Build.Tex("loadingBackground");
			loader.mapImageTextImage = Build.Tex("loadingText");
		}

		/// <summary>Play, Quit, the audio toggle and the offline promotion (mainGameMenu.cs:62-65,188; Admob.cs:44,64-92).</summary>
		static void MainGameMenu()
		{
			MainCamera(0f, 0f, -10f);
			GameObject menu = Build.Obj("mainGameMenu");
			mainGameMenu m = menu.AddComponent<mainGameMenu>();
			m.mapLoadingImageBackground = Build.Tex("menuBackground");
			m.loadScene = false;
			Admob ad = menu.AddComponent<Admob>();
			ad.LocalAdA = Build.Tex("LocalAdA");
			ad.LocalAdB = Build.Tex("LocalAdB");
			ad.LocalAdC = Build.Tex("LocalAdC");
			ad.LocalAdD = Build.Tex("LocalAdD");
		}

		/// <summary>The level map: a camera that pans over ten level icons inside the two bound markers (LevelSelectMenu.cs:182-192,287-295).</summary>
		static void LevelSelect()
		{
			MainCamera(0f, 0f, -4f);
			GameObject menu = Build.Obj("LevelSelectMenu");
			menu.AddComponent<LevelSelectMenu>();
			menu.AddComponent<MissionText>();
			// Zigzag one unit high, so that with the camera on Level000 no icon sits under the Back button or the briefing.
			for (int i = 0; i <= 8; i++)
			{
				LevelIcon("Level00" + i, 3f * i, i % 2);
			}
			LevelIcon("Level999", -3f, 1f);
			Build.Obj("cameraBoundsTopLeft", null, -3f, 4f);
			Build.Obj("cameraBoundsBottomRight", null, 24f, -1f);
		}

		/// <summary>A tappable icon: the raycast finds its collider, LevelIcon draws it and hides the mesh.</summary>
		static void LevelIcon(string name, float x, float y)
		{
			GameObject icon = Build.Quad(name, null, x, y, 0f, "menuItem");
			Build.Box(icon, 1f, 1f, 0.2f);
			icon.AddComponent<global::LevelIcon>();
		}

		/// <summary>The minimap added over every scene reached through LevelLoader (GlobalData.cs:460; mapRenderUI.cs:61,180-187,207-221).</summary>
		static void LevelMap()
		{
			int mapLayer = Build.Layer("MapRender");
			GameObject details = Build.Obj("mapDetails");
			GameObject cam = Build.Obj("MapCamera", details, 0f, -100f, -0.7f, null, mapLayer);
			cam.transform.eulerAngles = new Vector3(90f, 0f, 0f);
			cam.AddComponent<Camera>();
			mapRenderUI ui = cam.AddComponent<mapRenderUI>();
			// Stands for the render texture that the map camera draws into.
			ui.mapImage = Build.Tex("mapRenderTexture");
			Build.Quad("torpedoAlertRight", cam, 0.15f, 0f, 3.5f, null, mapLayer);
			Build.Quad("torpedoAlertLeft", cam, -0.15f, 0f, 3.5f, null, mapLayer);
			Build.Quad("torpedoAlertText", cam, 0f, 0.05f, 3.5f, null, mapLayer);
			Build.Quad("bombingAlertText", cam, 0f, -0.05f, 3.5f, null, mapLayer);
			GameObject red = Build.Quad("MapRed", details, 0f, -103.5f, -0.7f, null, mapLayer);
			red.GetComponent<Renderer>().enabled = false;
		}
	}
}

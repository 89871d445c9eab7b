/*
 * Drives the game's menu scenes through the test harness: the consent intro page, the loading
 * screen, the main menu with its audio toggle and ads, the level-select map, the in-level HUD and
 * the end screens. Shared helpers seed saved progress (Locked), load a fresh Level000
 * (StartLevel), fly the plane off the deck (TakeOff), pick HUD bars out of the frame's draw list
 * (Bar) and feed pointer input (ClickAt, Drag). Each test starts a scene, steps or waits frames,
 * then checks drawn text and textures, PlayerPrefs, GlobalData statics, ad records and the loaded
 * scene, and ends by asserting no errors were logged.
 */
using System.Collections.Generic;
using System.Linq;
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class MenuTests
	{
		/// <summary>
		/// The nine campaign levels whose Locked, Stars and Score keys are seeded and checked; the
		/// training level Level999 is not among them.
		/// </summary>
		static readonly string[] Levels = { "Level000", "Level001", "Level002", "Level003", "Level004", "Level005", "Level006", "Level007", "Level008" };

		/// <summary>The progress the consent page writes: every level locked, except those named.</summary>
		static (string, int)[] Locked(params string[] open)
		{
			// Each level becomes a prefs key and value, e.g. Locked("Level001") yields
			// ("Level000Locked", 1), ("Level001Locked", 0), then 1 for every later level.
			return Levels.Select(l => (l + "Locked", open.Contains(l) ? 0 : 1)).ToArray();
		}

		/// <summary>Clicks the point of the screen where the camera shows a scene object.</summary>
		static void ClickAt(string name)
		{
			// WorldToScreenPoint measures y up from the bottom, while Play.Click takes y down from
			// the top, hence the flip on the next line.
			Vector3 p = Camera.main.WorldToScreenPoint(GameObject.Find(name).transform.position);
			Play.Click(p.x, Screen.height - p.y);
		}

		/// <summary>Drags from one screen point to another (y up) as the player does, with a finger too on a phone.</summary>
		static void Drag(float x1, float y1, float x2, float y2, float seconds, bool finger)
		{
			// Frames at 60 a second, truncated: 0.2 s gives 12, and the inclusive loop takes 13
			// steps so the pointer starts exactly at (x1, y1) and ends at (x2, y2); seconds must
			// be at least 1/60 so the divisor below is not zero.
			int frames = (int)(seconds * 60);
			for (int i = 0; i <= frames; i++)
			{
				float t = (float)i / frames;
				Vector2 p = new Vector2(x1 + (x2 - x1) * t, y1 + (y2 - y1) * t);
				// Touch and mouse are both set each frame, so the same path is read whichever
				// input the scene listens to.
				if (finger)
				{
					Input.SetTouches(p);
				}
				Input.SetMouse(p.x, p.y, true);
				Engine.Step();
			}
			// Release at the end point, then one more frame so the scene sees the pointer go up.
			Input.SetTouches();
			Input.SetMouse(x2, y2, false);
			Engine.Step();
		}

		/// <summary>A fresh Level000 as the level-select Start loads it, online when asked (before the interstitial's Start).</summary>
		static void StartLevel(bool online = false)
		{
			// GlobalData fields are static and outlive a test, so the level name, platform, health
			// and fuel are reset before loading.
			GlobalData.CurrenLevelString = "Level000";
			GlobalData.Platform = "Windows";
			GlobalData.playerHealth = 100f;
			GlobalData.playerFuel = 100f;
			// Clears recorded banners and interstitials, so later Single and Empty checks count
			// only what this level asks for.
			AdHost.Reset();
			Play.Start(null, Locked());
			if (online)
			{
				// Set before LoadScene so the level's ad code finds the network at its Start; left
				// offline, no interstitial is requested (checked at the end of the file).
				Engine.Reachability = NetworkReachability.ReachableViaLocalAreaNetwork;
			}
			Engine.LoadScene("Level000");
			// Half a second of frames lets the scene's Start methods and first HUD draws run.
			Play.Wait(0.5f);
		}

		/// <summary>Holds the joystick (bottom left) until the plane leaves the deck, climbs a second, then lets go.</summary>
		static void TakeOff()
		{
			UserInput plane = Play.Get<UserInput>("Player");
			// (30, 100) lies in the bottom-left joystick area; holding it rolls the plane along
			// the deck until it is airborne.
			Input.SetMouse(30f, 100f, true);
			Assert.True(Play.Until(() => !plane.playerLanded, 5f));
			Play.Wait(1f);
			// Let go and fly a second more so HUD checks see the plane in the air, not repaired
			// and refuelled on deck.
			Input.SetMouse(30f, 100f, false);
			Play.Wait(1f);
		}

		/// <summary>The health (row 0) or fuel (row 1) bar as drawn this frame.</summary>
		static GuiDraw Bar(int row)
		{
			// Textures starting with "state", minus the overlay, in draw order: health first, fuel
			// second; ElementAt throws if fewer bars were drawn.
			return Play.Draws("DrawTexture").Where(d => d.Texture.StartsWith("state") && d.Texture != "stateOverlay").ElementAt(row);
		}

		static Vector3 Cam
		{
			get { return Camera.main.transform.position; }
		}

		static bool Loaded(string scene)
		{
			// Scene names are compared ignoring case.
			return string.Equals(Engine.LoadedScene, scene, System.StringComparison.OrdinalIgnoreCase);
		}

		// ---- Consent page ----

		[Fact]
		public void ConsentNoticeSavesStartingProgressThenMainMenuLoads()
		{
			Play.Start("IntroPage");
			Play.Wait(0.5f);
			Assert.True(Play.Shows("We use device identifiers"));
			// Opening the details records the link in Engine.Urls; Single proves it was opened
			// exactly once.
			Play.Click(Play.Find("See details"));
			Assert.Equal("http://www.google.com/intl/en/policies/privacy/partners/", Engine.Urls.Single());
			Play.Click(Play.Find("Continue"));
			Play.Wait(0.1f);
			Assert.False(Play.Shows("Continue"));
			// Re-read stored prefs so the checks see what was saved, not values held in memory.
			PlayerPrefs.Reload();
			Assert.Equal(1, PlayerPrefs.GetInt("showDisclaimer"));
			foreach (string level in Levels)
			{
				// Default -1 tells a missing key apart from a saved 0: every level must be saved
				// locked, with zero stars and zero score.
				Assert.Equal((1, 0, 0), (PlayerPrefs.GetInt(level + "Locked", -1), PlayerPrefs.GetInt(level + "Stars", -1), PlayerPrefs.GetInt(level + "Score", -1)));
			}
			// The intro page is still up at this point and hands over to LevelLoader within the
			// next second, naming MainGameMenu as the scene to load.
			Play.Wait(4.5f);
			Assert.True(Loaded("IntroPage"));
			Assert.True(Play.Until(() => Loaded("LevelLoader"), 1f));
			Assert.Equal("MainGameMenu", GlobalData.CurrenLevelString);
			Assert.True(Play.Until(() => Loaded("MainGameMenu"), 2f));
			Play.NoErrors();
		}

		[Fact]
		public void LaterLaunchSkipsNoticeReadsAudioStateAndGoesOn()
		{
			// Set false first so the true read below can only come from the saved audioState of 1.
			GlobalData.audioState = false;
			Play.Start("IntroPage", ("showDisclaimer", 1), ("audioState", 1));
			Play.Wait(0.5f);
			Assert.False(Play.Shows("Continue"));
			Assert.True(GlobalData.audioState);
			// With the notice skipped, the intro is still shown about 4.8 s after start and the
			// loader follows within half a second.
			Play.Wait(4.3f);
			Assert.True(Loaded("IntroPage"));
			Assert.True(Play.Until(() => Loaded("LevelLoader"), 0.5f));
			Play.NoErrors();
		}

		// ---- Loading screen ----

		[Fact]
		public void LoadingScreenShowsImageThenLoadsChosenSceneWithMap()
		{
			GlobalData.CurrenLevelString = "LevelSelect";
			Play.Start("LevelLoader");
			// The loader's background and text are drawn from its first frame.
			Assert.Contains(Play.Draws("DrawTexture"), d => d.Texture == "loadingBackground");
			Assert.Contains(Play.Draws("DrawTexture"), d => d.Texture == "loadingText");
			Play.Wait(0.9f);
			Assert.True(Loaded("LevelLoader"));
			// Still loading at 0.9 s, the scene named in CurrenLevelString loads within another
			// 0.2 s.
			Assert.True(Play.Until(() => Loaded("LevelSelect"), 0.2f));
			Play.Wait(0.5f);
			// Exactly one mapDetails object exists after the load.
			Assert.Single(Engine.Objects(), o => o.name == "mapDetails");
			Assert.NotNull(Play.Obj("LevelSelectMenu"));
			Play.NoErrors();
		}

		// ---- Main menu ----

		[Fact]
		public void MainMenuPlayOpensLevelSelectAndAudioToggleIsSavedOnLoad()
		{
			GlobalData.audioState = true;
			Play.Start("MainGameMenu");
			Rect audio = Play.Draws().Single(d => d.Texture == "audioStateImage").Rect;
			// The rect recorded with the audio image draw has x 0.00 with audio on and 0.50 with
			// it off.
			Assert.Contains(Play.Draws(), d => d.Texture == "audioStateImage" && d.Text.StartsWith("(x:0.00,"));
			Play.Click(audio);
			Assert.False(GlobalData.audioState);
			Assert.Contains(Play.Draws(), d => d.Texture == "audioStateImage" && d.Text.StartsWith("(x:0.50,"));
			// Toggling does not write the prefs key yet; it is written as 0 when Play leaves the
			// menu.
			Assert.Equal(-1, PlayerPrefs.GetInt("audioState", -1));
			Play.Click(Play.Find("Play"));
			// The frame that takes the tap already draws neither the menu nor the promotion.
			Assert.DoesNotContain(Play.Draws(), d => d.Text == "Play" || d.Texture.StartsWith("LocalAd"));
			Assert.Equal(0, PlayerPrefs.GetInt("audioState", -1));
			Assert.True(Loaded("LevelLoader"));
			Assert.Equal("LevelSelect", GlobalData.CurrenLevelString);
			Assert.True(Play.Until(() => Loaded("LevelSelect"), 1.5f));
			Play.NoErrors();
		}

		[Fact]
		public void MainMenuQuitQuitsAndSecondToggleTurnsAudioBackOn()
		{
			GlobalData.audioState = false;
			Play.Start("MainGameMenu");
			Assert.Contains(Play.Draws(), d => d.Texture == "audioStateImage" && d.Text.StartsWith("(x:0.50,"));
			Play.Click(Play.Draws().Single(d => d.Texture == "audioStateImage").Rect);
			Assert.True(GlobalData.audioState);
			Assert.Contains(Play.Draws(), d => d.Texture == "audioStateImage" && d.Text.StartsWith("(x:0.00,"));
			Assert.False(Engine.QuitRequested);
			Play.Click(Play.Find("Quit"));
			// Quit only raises the engine's quit request; the menu scene stays loaded.
			Assert.True(Engine.QuitRequested);
			Assert.True(Loaded("MainGameMenu"));
			Play.NoErrors();
		}

		/// <summary>Offline, each draw of the four promotions shows its own picture and opens its own store link, once however long it is held.</summary>
		[Fact]
		public void OfflinePromotionIsOneOfFourAndOpensItsLinkOnce()
		{
			Dictionary<string, string> links = new Dictionary<string, string>
			{
				{ "LocalAdA", "market://details?id=gunship.assault.free" },
				{ "LocalAdB", "market://details?id=cheeky.monkey.free" },
				{ "LocalAdC", "market://details?id=solo.hero.trial" },
				{ "LocalAdD", "market://details?id=com.Raldatia.AlliedAirAttack2" },
			};
			HashSet<string> seen = new HashSet<string>();
			// Seeds 1 to 39 are tried, stopping once all four promotions have appeared; seeding
			// before LoadScene fixes the menu's random pick for that run.
			for (int seed = 1; seed < 40 && seen.Count < 4; seed++)
			{
				Play.Start(null);
				UnityEngine.Random.InitState(seed);
				Engine.LoadScene("MainGameMenu");
				Engine.Step();
				GuiDraw ad = Play.Draws("DrawTexture").Single(d => d.Texture.StartsWith("LocalAd"));
				seen.Add(ad.Texture);
				// Held half a second, about 30 frames, yet the check below demands a single opened
				// link per draw.
				Play.Hold(ad.Rect.center.x, ad.Rect.center.y, 0.5f);
				Assert.Equal(links[ad.Texture], Engine.Urls.Single());
				Assert.True(Loaded("MainGameMenu"));
			}
			Assert.Equal(4, seen.Count);
			Play.NoErrors();
		}

		[Fact]
		public void OnlineBannerIsShownAndHiddenWhenPlayIsPressed()
		{
			// Reset so Banners.Single is the one this menu creates once online.
			AdHost.Reset();
			Play.Start(null);
			Engine.Reachability = NetworkReachability.ReachableViaLocalAreaNetwork;
			Engine.LoadScene("MainGameMenu");
			Engine.Step();
			BannerView banner = AdHost.Banners.Single();
			Assert.True(banner.Loaded && banner.Shown && !banner.Destroyed);
			// While online the banner replaces the local promotion.
			Assert.DoesNotContain(Play.Draws(), d => d.Texture.StartsWith("LocalAd"));
			// Its interstitial is asked for at start too, and shows when called for.
			Play.Get<Admob>("mainGameMenu").ShowInterstitial();
			Assert.True(AdHost.Interstitials.Single().Shown);
			Play.Click(Play.Find("Play"));
			Assert.True(banner.Destroyed);
			Assert.True(Loaded("LevelLoader"));
			Play.NoErrors();
		}

		// ---- Level select ----

		[Fact]
		public void LevelSelectPicksLastUnlockedDrawsIconsAndStartsIt()
		{
			GlobalData.CurrenLevelString = "LevelSelect";
			// Only Level001 is open, with 2 saved stars, so the map selects it as the last
			// unlocked level.
			Play.Start("LevelSelect", Locked("Level001").Append(("Level001Stars", 2)).ToArray());
			Assert.InRange(Cam.x, 0f, 0.1f);
			Play.Wait(0.1f);
			Assert.True(Play.Shows("It's time we had a look at the enemy defences"));
			Assert.True(Play.Shows("Start"));
			Assert.Equal(10, Play.Draws().Count(d => d.Texture == "map_shadow"));
			Assert.Equal(7, Play.Draws().Count(d => d.Texture == "lock"));
			Assert.Equal(2, Play.Draws().Count(d => d.Texture == "starGold"));
			// The recorded atlas rect picks one quarter-size cell of the mission icon sheet.
			Assert.Contains(Play.Draws(), d => d.Texture == "mission_icons" && d.Text == "(x:0.00, y:0.25, width:0.25, height:0.25)");
			Assert.False(Play.Obj("Level001").GetComponent<Renderer>().enabled);
			Play.Wait(3f);
			// The camera starts near x 0 and pans toward the selected level over the next seconds,
			// staying at z -4.
			Assert.InRange(Cam.x, 1.5f, 3f);
			Assert.Equal(-4f, Cam.z);
			Play.Click(Play.Find("Start"));
			Assert.Equal("Level001", GlobalData.CurrenLevelString);
			Assert.True(Loaded("LevelLoader"));
			Play.NoErrors();
		}

		[Fact]
		public void ClickingIconsSelectsUnlockedAndRefusesLocked()
		{
			// Level000 is seeded with score 120 so its briefing box can be checked for that
			// number.
			Play.Start("LevelSelect", Locked("Level001").Append(("Level000Score", 120)).ToArray());
			ClickAt("Level002");
			Play.Wait(0.1f);
			// A locked icon shows the refusal and offers no Start button.
			Assert.True(Play.Shows("level is locked"));
			Assert.False(Play.Shows("Start"));
			ClickAt("Level000");
			Play.Wait(0.1f);
			Assert.True(Play.Shows("Several enemy recon planes"));
			Assert.Contains(Play.Draws("Box"), d => d.Text == "120");
			Play.Click(Play.Find("Start"));
			Assert.Equal("Level000", GlobalData.CurrenLevelString);
			Assert.True(Play.Until(() => Loaded("Level000"), 1.5f));
			Play.NoErrors();
		}

		[Fact]
		public void TrainingIconLaunchesLevelSchoolAndBackReturnsToMenu()
		{
			Play.Start("LevelSelect", Locked());
			ClickAt("Level999");
			Play.Wait(0.1f);
			Assert.True(Play.Shows("Learn to fly at our pilot training facility."));
			Play.Click(Play.Find("Start"));
			Assert.Equal("LevelSchool", GlobalData.CurrenLevelString);
			// Restart the level select to reach the Back button; Back loads the main menu at once,
			// not through the loader.
			Play.Start("LevelSelect", Locked());
			Play.Click(Play.Find("Back"));
			Assert.True(Loaded("MainGameMenu"));
			Play.NoErrors();
		}

		/// <summary>Issue 5: the score saved on a win is the one the level-select briefing shows.</summary>
		[Fact]
		public void WonLevelScoreShowsOnLevelSelect()
		{
			Play.Start(null, Locked());
			GlobalData.playerScore = 450;
			GlobalData.penaltyScore = 50;
			// A win saved with score 450 and penalty 50 must show as 450 - 50 = 400 in the
			// Level000 briefing.
			GlobalData.saveDataToDevice(true, 2, "Level000");
			Engine.LoadScene("LevelSelect");
			Play.Wait(0.1f);
			ClickAt("Level000");
			Play.Wait(0.1f);
			Assert.Contains(Play.Draws("Box"), d => d.Text == "400");
			Play.NoErrors();
		}

		[Fact]
		public void FlickGlidesAndFingerDragPansInsideTheBounds()
		{
			Play.Start("LevelSelect", Locked());
			// A quick flick of 240 px to the left glides the camera on to x 10..14 over four
			// seconds.
			Drag(640f, 100f, 400f, 100f, 0.2f, false);
			Play.Wait(4f);
			Assert.InRange(Cam.x, 10f, 14f);
			// A longer flick of 1100 px glides further, to x 20..24.
			Drag(1200f, 100f, 100f, 100f, 0.2f, false);
			Play.Wait(8f);
			Assert.InRange(Cam.x, 20f, 24f);
			float x = Cam.x;
			// A one-second finger drag of 500 px to the right moves the camera about 5 units left,
			// roughly one unit per 100 px.
			Drag(200f, 100f, 700f, 100f, 1f, true);
			Play.Wait(0.5f);
			Assert.InRange(Cam.x, x - 5.5f, x - 4.5f);
			// Four long rightward drags run the camera into its left bound at x -3, with y kept
			// within -1..4.
			for (int i = 0; i < 4; i++)
			{
				Drag(100f, 100f, 1250f, 100f, 1f, true);
			}
			Assert.Equal(-3f, Cam.x);
			Assert.InRange(Cam.y, -1f, 4f);
			// A slow drag with the mouse pans the map along with the pointer too.
			Drag(900f, 100f, 300f, 100f, 3f, false);
			Assert.InRange(Cam.x, -1f, 2f);
			Play.Wait(3f);
			Assert.InRange(Cam.x, 2f, 6f);
			Play.NoErrors();
		}

		// ---- In-level HUD ----

		[Fact]
		public void HudShowsMenuFullBarsTimeAndScore()
		{
			StartLevel();
			// 0.5 s of load plus 1.6 s gives 2.1 s, shown as 00:02; both bars start full at 100 *
			// 3.2 = 320 px.
			Play.Wait(1.6f);
			Assert.True(Play.Shows("Menu"));
			Assert.True(Play.Shows("time: 00:02"));
			Assert.True(Play.Shows("score: 0"));
			Assert.Equal(("stateGreen", 320f), (Bar(0).Texture, Bar(0).Rect.width));
			Assert.Equal(("stateGreen", 320f), (Bar(1).Texture, Bar(1).Rect.width));
			GlobalData.processScore(100, "fighter");
			Play.Wait(0.1f);
			Assert.True(Play.Shows("score: 100"));
			// The seconds are floored as the minutes are: never ":60".
			GlobalData.levelTimer = 59.7f;
			Engine.Step();
			Assert.True(Play.Shows("time: 00:59"));
			GlobalData.levelTimer = 125.4f;
			Engine.Step();
			Assert.True(Play.Shows("time: 02:05"));
			Play.NoErrors();
		}

		/// <summary>In the air (on deck the plane is repaired and refuelled), each bar is sized by its value and coloured by its quarter.</summary>
		[Fact]
		public void BarsTakeTheColourOfTheirBand()
		{
			StartLevel();
			TakeOff();
			// Values across the bands: 80 green, 60 yellow, 40 and 25 amber, 20 red; each width is
			// value * 3.2 within 1 px.
			foreach ((float value, string texture) in new[] { (80f, "stateGreen"), (60f, "stateYellow"), (40f, "stateAmber"), (25f, "stateAmber"), (20f, "stateRed") })
			{
				GlobalData.playerHealth = value;
				GlobalData.playerFuel = value;
				Engine.Step();
				Assert.Equal(texture, Bar(0).Texture);
				Assert.Equal(value * 3.2f, Bar(0).Rect.width, 1f);
				Assert.Equal(texture, Bar(1).Texture);
				Assert.Equal(value * 3.2f, Bar(1).Rect.width, 1f);
			}
			Play.NoErrors();
		}

		[Fact]
		public void FuelWarningBlinksAsFuelRunsLowThenReadsEmpty()
		{
			StartLevel();
			TakeOff();
			Assert.False(Play.Shows("Fuel"));
			foreach ((float fuel, string text) in new[] { (32f, "Low Fuel"), (30f, null), (28f, "Low Fuel"), (26f, null), (20f, "Low Fuel"), (0f, "Fuel Empty") })
			{
				GlobalData.playerFuel = fuel;
				Engine.Step();
				// FirstOrDefault gives null when no box text mentions fuel, matching the null
				// entries above.
				Assert.Equal(text, Play.Draws("Box").Select(d => d.Text).FirstOrDefault(t => t.Contains("Fuel")));
			}
			Play.NoErrors();
		}

		[Fact]
		public void PauseFreezesTimeContinueResumesAndQuitGoesToMenu()
		{
			StartLevel();
			Play.Click(Play.Find("Menu"));
			Assert.Equal(0f, Time.timeScale);
			Assert.True(Play.Shows("Continue"));
			float timer = GlobalData.levelTimer;
			Play.Wait(1f);
			// With time scale 0 the level timer does not advance during the wait.
			Assert.Equal(timer, GlobalData.levelTimer);
			Play.Click(Play.Find("Continue"));
			Assert.Equal(1f, Time.timeScale);
			Play.Wait(0.5f);
			Assert.False(Play.Shows("Continue"));
			Assert.True(GlobalData.levelTimer > timer);
			Play.Click(Play.Find("Menu"));
			Play.Click(Play.Find("Quit"));
			// Quit from the pause menu restores time scale 1 before going through the loader to
			// the main menu.
			Assert.Equal(1f, Time.timeScale);
			Assert.True(Loaded("LevelLoader"));
			Assert.True(Play.Until(() => Loaded("MainGameMenu"), 1.5f));
			Play.NoErrors();
		}

		// ---- End screens ----

		[Fact]
		public void WonLevelNextLoadsNextLevelAndShowsInterstitial()
		{
			// Online, so the level asks for an interstitial at start, loaded but not yet shown.
			StartLevel(true);
			InterstitialAd ad = AdHost.Interstitials.Single();
			Assert.True(ad.Loaded && !ad.Shown);
			// A score of 300 brings up the win screen within six seconds, paused.
			GlobalData.processScore(300, "fighter");
			Assert.True(Play.Until(() => Play.Shows("Next"), 6f));
			Play.Wait(0.2f);
			Assert.Equal(0f, Time.timeScale);
			Assert.True(Play.Shows("Quit"));
			Play.Click(Play.Find("Next"));
			Assert.Equal(1f, Time.timeScale);
			// Next shows the interstitial, saves the score of 300 and unlocks Level001.
			Assert.True(ad.Shown);
			Assert.Equal(300, PlayerPrefs.GetInt("Level000Score"));
			Assert.Equal(0, PlayerPrefs.GetInt("Level001Locked", 1));
			Assert.True(Loaded("LevelLoader"));
			Assert.True(Play.Until(() => Loaded("Level001"), 1.5f));
			Play.NoErrors();
		}

		/// <summary>Quit after a win, Restart after a death with lives left, Restart and Quit after game over; offline no ad is asked for.</summary>
		[Fact]
		public void EndScreenButtonsRestoreTimeAndLoadTheirScene()
		{
			StartLevel();
			GlobalData.processScore(300, "fighter");
			Assert.True(Play.Until(() => Play.Shows("Next"), 6f));
			Play.Wait(0.1f);
			Play.Click(Play.Find("Quit"));
			Assert.Equal(1f, Time.timeScale);
			Assert.True(Play.Until(() => Loaded("MainGameMenu"), 1.5f));

			StartLevel();
			// A death with lives left pauses on a screen whose Restart revives the player and
			// reloads the level.
			GlobalData.playerIsAlive = false;
			Play.Wait(0.1f);
			Assert.Equal(0f, Time.timeScale);
			Play.Click(Play.Find("Restart"));
			Assert.Equal(1f, Time.timeScale);
			Assert.True(GlobalData.playerIsAlive);
			Assert.True(Loaded("LevelLoader"));
			Assert.True(Play.Until(() => Loaded("Level000"), 1.5f));

			foreach (string button in new[] { "Restart", "Quit" })
			{
				StartLevel();
				// With one life, removing it gives the game-over screen, offering both Restart and
				// Quit.
				GlobalData.playerLives = 1;
				GlobalData.removeLife(Play.Get<UserInput>("Player").planeType);
				Play.Wait(0.1f);
				Assert.Equal(0f, Time.timeScale);
				Assert.True(Play.Shows("Quit"));
				Play.Click(Play.Find(button));
				Assert.Equal(1f, Time.timeScale);
				Assert.True(Loaded("LevelLoader"));
				Assert.True(Play.Until(() => Loaded(button == "Quit" ? "MainGameMenu" : "Level000"), 1.5f));
			}
			// Every level here started offline, so no interstitial was ever requested.
			Assert.Empty(AdHost.Interstitials);
			Play.NoErrors();
		}
	}
}

using System.Linq;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class MissionTests
	{
		internal static UserInput Plane
		{
			get { return Play.Get<UserInput>("Player"); }
		}

		internal static Vector3 At
		{
			get { return Play.Obj("Player").transform.position; }
		}

		/// <summary>A level as LevelLoader starts it (its name in CurrenLevelString), with fresh health and fuel, the sound on or off.</summary>
		internal static void StartLevel(string level, bool audio = true)
		{
			Play.StartLevel(level, null, audio);
		}

		/// <summary>Holds the stick forward until the plane leaves the deck, then lets it fly on until clear of the carrier.</summary>
		internal static void TakeOff()
		{
			Input.SetMouse(30f, 213f, true);
			Assert.True(Play.Until(() => !Plane.playerLanded, 8f));
			Input.SetMouse(30f, 213f, false);
			float clear = Play.Obj("Carrier/front").transform.position.x - 12f;
			Assert.True(Play.Until(() => At.x < clear, 10f));
		}

		/// <summary>Flies level to x, then glides onto the deck ahead (heading -x) with the stick: nose down above the glide
		/// path, level on it, keeping the speed near 2, until it has landed; then brakes.</summary>
		internal static void Land(string deck, float fromX)
		{
			for (int i = 0; i < 60 * 120 && At.x >= fromX; i++)
			{
				Input.SetMouse(213f, 300f, Plane.speed.x > 2.05f);
				Engine.Step();
			}
			float y = Play.Obj(deck + "/front").transform.position.y;
			float end = Play.Obj(deck + "/end").transform.position.x;
			for (int i = 0; i < 60 * 90 && !Plane.playerLanded && !Plane.crashPlane; i++)
			{
				float target = y + (At.x > end + 6f ? 0.4f : 0f);
				float z = Play.Obj("Player").transform.eulerAngles.z;
				if (z > 97f || (At.y <= target + 0.05f && (z > 91f || Plane.speed.x > 2f)))
				{
					Input.SetMouse(213f, 300f, true);
				}
				else if (At.y > target + 0.05f && z < 95f)
				{
					Input.SetMouse(Plane.speed.x > 2f ? 260f : 166f, 300f, true);
				}
				else
				{
					Input.SetMouse(0f, 0f, false);
				}
				Engine.Step();
			}
			Assert.True(Plane.playerLanded && !Plane.crashPlane);
			// Brake on the deck, stick against the heading.
			Assert.True(Play.Until(() =>
			{
				Input.SetMouse(300f, 213f, Plane.speed.x > 0.2f);
				return Plane.speed.x <= 0.2f;
			}, 10f));
			Input.SetMouse(0f, 0f, false);
			Engine.Step();
		}

		/// <summary>Puts the plane at a point, keeping its heading and speed (as FlightSchool.repositionPlayer does).</summary>
		internal static void Move(float x, float y)
		{
			Play.Obj("Player").transform.position = new Vector3(x, y, 0f);
			Play.Wait(0.1f);
		}

		static MissionControl Mission
		{
			get { return Play.Get<MissionControl>("LevelGameData"); }
		}

		static EnemyAi Enemies
		{
			get { return Play.Get<EnemyAi>("LevelGameData"); }
		}

		// ---- Missions ----

		[Fact]
		public void Level000KillsThenLandingCompletesWithStarsAndUnlocksNext()
		{
			StartLevel("Level000");
			TakeOff();
			for (int i = 0; i < 3; i++)
			{
				GlobalData.processScore(GlobalData.scoreFighter, "fighter");
			}
			Play.Wait(0.1f);
			Assert.True(Play.Shows("Well done, now let's land."));
			Land("landingStrip", 0f);
			Assert.True(Play.Until(() => Play.Shows("Level Complete."), 0.5f));
			Play.Wait(0.1f);
			// Score and damage earn their stars; the flight took over the minute, so the time star is missed.
			Assert.True(GlobalData.levelTimer > 60f);
			Assert.Equal(2, Play.Draws("DrawTexture").Count(d => d.Texture == "starGold"));
			PlayerPrefs.Reload();
			Assert.Equal(2, PlayerPrefs.GetInt("Level000Stars"));
			Assert.Equal(300, PlayerPrefs.GetInt("Level000Score"));
			Assert.Equal(0, PlayerPrefs.GetInt("Level001Locked", 1));
			Play.Wait(5.5f);
			Assert.True(Play.Shows("Next"));
			Play.NoErrors();
		}

		[Fact]
		public void EachLevelShowsItsOwnBriefingTwiceUntilThePressThenOnlyWhileParked()
		{
			string[] words = { "recon planes", "enemy aerodrome", "enemy runway", "at leasy 7", "The baron", "spies", "at least 10", "liberating", "This is it" };
			for (int i = 0; i < 9; i++)
			{
				StartLevel("Level00" + i);
				Play.Wait(0.1f);
				Assert.Equal(2, Play.Draws("Label").Count(d => d.Text.Contains(words[i])));
				Play.Click(640f, 100f);
				Assert.Equal(1, Play.Draws("Label").Count(d => d.Text.Contains(words[i])));
			}
			// Asked again for the whole list, it still holds the nine briefings once.
			Assert.Equal(9, Play.Get<MissionText>("LevelGameData").getMissionText().Count);
			Play.NoErrors();
		}

		[Fact]
		public void StarsCountScoreTimeAndDamageAtTheirEdges()
		{
			// Parked on the carrier, a goal met is at once a landing: 300 of 300 points, just inside the minute, 50 damage of 50.
			StartLevel("Level000");
			GlobalData.levelTimer = 59.9f;
			GlobalData.totalDamageTaken = 50f;
			GlobalData.processScore(300, "fighter");
			Play.Wait(0.1f);
			Assert.True(Play.Shows("Level Complete."));
			Assert.Equal(3, Play.Draws("DrawTexture").Count(d => d.Texture == "starGold"));
			// Level003's goal of 700 is short of its star at 1000; a minute gone and 51 damage earn nothing either.
			StartLevel("Level003");
			GlobalData.levelTimer = 60f;
			GlobalData.totalDamageTaken = 51f;
			GlobalData.processScore(700, "bomber");
			Play.Wait(0.1f);
			Assert.True(Play.Shows("Level Complete."));
			Assert.DoesNotContain(Play.Draws("DrawTexture"), d => d.Texture == "starGold");
			PlayerPrefs.Reload();
			Assert.Equal(700, PlayerPrefs.GetInt("Level003Score"));
			Assert.Equal(0, PlayerPrefs.GetInt("Level003Stars"));
			Assert.Equal(0, PlayerPrefs.GetInt("Level004Locked", 1));
			Play.NoErrors();
		}

		[Fact]
		public void ReconCountsOnlyWestAndLowAndItsLandingOnlyEast()
		{
			StartLevel("Level001");
			TakeOff();
			Move(-135f, 3f);
			Assert.True(Play.Shows("Go lower. Cant see a thing from up here."));
			Assert.Equal(0, Mission.currentEvent);
			Move(-135f, -1.5f);
			Assert.True(Play.Shows("Well done. Let's head back."));
			// Landing on the enemy strip out west does not end it; the carrier deck in the east does.
			Move(-110f, -1.5f);
			Land("landingStrip", -125f);
			Play.Wait(1f);
			Assert.Equal(1, Mission.currentEvent);
			Move(23f, -1.875f);
			Assert.True(Play.Shows("Level Complete."));
			Play.NoErrors();
		}

		[Fact]
		public void RunwayAndScoreGoalsShowTheirMessages()
		{
			// Level002: the enemy runway is down to four of its nine pieces.
			StartLevel("Level002");
			TakeOff();
			Runway[] pieces = Engine.Objects().Select(o => o.GetComponent<Runway>()).Where(r => r != null).ToArray();
			for (int i = 0; i < 5; i++)
			{
				Assert.Equal(0, Mission.currentEvent);
				pieces[i].generateDamage(25f, i + 1);
				Play.Wait(0.1f);
			}
			Assert.Equal(50, GlobalData.playerScore);
			Assert.True(Play.Shows("Well done. Let's head back."));
			// Level006: ten bombers' worth of points, and no more enemies come.
			StartLevel("Level006");
			TakeOff();
			GlobalData.processScore(1800, "bomber");
			Play.Wait(0.1f);
			Assert.Equal(0, Mission.currentEvent);
			GlobalData.processScore(200, "bomber");
			Play.Wait(0.1f);
			Assert.True(Play.Shows("That should stop them. Lets land."));
			Assert.Equal(0, Enemies.levelTotalBomberArray[6]);
			// Level007: the baron joins at 300 points; 600 is the goal.
			StartLevel("Level007");
			TakeOff();
			GameObject baron = Mission.levelGroup;
			Assert.False(baron.activeSelf);
			GlobalData.processScore(300, "bunker");
			Play.Wait(0.1f);
			Assert.True(baron.activeSelf);
			Assert.Equal(1000f, baron.GetComponent<zero>().unitHealth);
			Assert.Equal(0, Mission.currentEvent);
			GlobalData.processScore(300, "bunker");
			Play.Wait(0.1f);
			Assert.True(Play.Shows("Well done. Let's head back."));
			Play.NoErrors();
		}

		[Fact]
		public void FailuresShowTheirMessageAndEndTheGameWithoutStars()
		{
			(string level, string message)[] failures =
			{
				("Level003", "Our runway was destroyed.\nGame Over"),
				("Level006", "All buildings were destroyed.\nGame Over"),
				("Level007", "You destroyed too many innocents.\nGame Over"),
			};
			foreach ((string level, string message) in failures)
			{
				StartLevel(level);
				// Bombs flatten the runway or the houses, and the next bomber finds no target left (zero.cs:1561); in
				// Level007 the six civilian houses cost 50 each.
				foreach (GameObject o in Engine.Objects())
				{
					o.GetComponent<Runway>()?.generateDamage(500f, 1f);
					Building b = o.GetComponent<Building>();
					if (b != null && !b.hasGun)
					{
						b.generateDamage(500f, 1f);
					}
				}
				Enemies.getNewBombingTarget();
				Play.Wait(0.1f);
				Assert.True(Play.Shows(message), level);
				Assert.True(GlobalData.gameOver);
				Assert.False(Play.Get<mapRenderUI>("mapDetails/MapCamera").mapShowing);
				Assert.True(Play.Shows("Restart"));
				PlayerPrefs.Reload();
				Assert.False(PlayerPrefs.HasKey(level + "Stars"), level);
			}
			// Level007: too many innocents on the frame the goal is met still ends the game.
			StartLevel("Level007");
			GlobalData.processPenalty(300, "house");
			GlobalData.processScore(600, "bunker");
			Play.Wait(0.1f);
			Assert.True(Play.Shows("You destroyed too many innocents.\nGame Over"));
			Play.NoErrors();
		}

		[Fact]
		public void BaronArrivesAfterTenSecondsStrongerAndHisKillIsTheGoal()
		{
			StartLevel("Level004");
			zero baron = Mission.levelGroup.GetComponent<zero>();
			Assert.False(baron.gameObject.activeSelf);
			TakeOff();
			Assert.True(Play.Until(() => baron.gameObject.activeSelf, 10f));
			Assert.True(GlobalData.levelTimer > 10f);
			Assert.True(Play.Shows("Here he comes!"));
			Assert.True(baron.zeroShadow.GetComponent<Renderer>().enabled);
			Assert.Equal(1000f, baron.unitHealthMax);
			baron.generateDamage(1000f, 1f, Play.Obj("Player").transform);
			Play.Wait(0.1f);
			Assert.Equal(1000, GlobalData.playerScore);
			Assert.True(Play.Shows("You got him! look at him go."));
			Assert.Equal(0, Enemies.levelTotalFighterArray[4]);
			Play.NoErrors();
		}

		[Fact]
		public void AgentBoardsOnTheWesternStripThenTheCarrierLandingEndsIt()
		{
			StartLevel("Level005");
			TakeOff();
			GameObject tank = Mission.levelGroup.transform.Find("tankA").gameObject;
			Move(-140f, -2f);
			Land("landingStrip", -140f);
			Assert.True(Play.Shows("Well done. Agent is onboard lets get back quick."));
			// The tanks roll out on their own (activateGroup detaches them).
			Assert.True(tank.activeInHierarchy);
			Assert.Null(tank.transform.parent);
			Assert.Equal(1, Mission.currentEvent);
			Move(183f, -1.875f);
			Assert.True(Play.Shows("Level Complete."));
			Play.NoErrors();
		}

		[Fact]
		public void LastLevelBringsTheBaronAt2000AndALandingAfter5000EndsTheWar()
		{
			StartLevel("Level008");
			GameObject baron = Mission.levelGroup;
			Renderer icon = baron.GetComponent<MapObject>().MapIconObject.GetComponent<Renderer>();
			TakeOff();
			GlobalData.processScore(1900, "bomber");
			Play.Wait(0.1f);
			Assert.False(baron.activeSelf);
			GlobalData.processScore(100, "fighter");
			Play.Wait(0.1f);
			Assert.True(baron.activeSelf);
			Assert.True(icon.enabled);
			GlobalData.processScore(3000, "baron");
			Play.Wait(0.1f);
			Assert.True(Play.Shows("That's it we've won. Lets land and celebrate."));
			Land("landingStrip", -20f);
			Play.Wait(0.1f);
			Assert.True(Play.Shows("You've won! The war is over."));
			Assert.True(GlobalData.gameComplete);
			PlayerPrefs.Reload();
			Assert.Equal(5000, PlayerPrefs.GetInt("Level008Score"));
			Play.Wait(5.5f);
			Assert.True(Play.Shows("Quit"));
			Assert.False(Play.Shows("Next"));
			GlobalData.gameComplete = false;
			Play.NoErrors();
		}

		// ---- Flight school ----

		static FlightSchool School
		{
			get { return Play.Get<FlightSchool>("LevelGameData"); }
		}

		/// <summary>Runs frames until the lesson reaches the step, steering with the stick as asked meanwhile.</summary>
		static void Until(int step, float seconds, System.Action steer = null)
		{
			Assert.True(Play.Until(() =>
			{
				steer?.Invoke();
				return School.currentEvent >= step;
			}, seconds), "step " + School.currentEvent);
			Input.SetMouse(0f, 0f, false);
		}

		/// <summary>The school's EnemyAi throws once as it starts, at the name's last letter (EnemyAi.cs:174-175), and nothing after.</summary>
		public static void OnlyTheLoadError()
		{
			Assert.Contains("EnemyAi.Start", Assert.Single(Play.Errors));
		}

		static bool Highlight(float guiY)
		{
			return Play.Draws("DrawTexture").Any(d => d.Texture == "buttonPress" && Mathf.Abs(d.Rect.y - guiY) < 1f);
		}

		[Fact]
		public void FlightSchoolLessonFromWelcomeToLandingSavesItsStarsAndEndsInTheMenu()
		{
			StartLevel("LevelSchool");
			Play.Wait(2.1f);
			Assert.True(Play.Shows("Welcome to flight school, rookie."));
			Play.Click(Play.Find("Start"));
			Play.Wait(2.1f);
			Assert.True(Play.Shows("Push the joystick to the left to accelarate the plane."));
			Assert.True(Highlight(720f / 1.55f));
			// Pressed, the highlighted stick moves on from speed 1.5; let go, the plane rolls on the deck in step 2.
			Input.SetMouse(30f, 213f, true);
			Until(2, 5f);
			Play.Wait(1f);
			Assert.Equal(2, School.currentEvent);
			Input.SetMouse(30f, 213f, true);
			Assert.True(Play.Until(() => Play.Shows("Push down to pull the plane up.") && Highlight(720f / 1.3f), 5f));
			Until(3, 5f);
			PlayerPrefs.Reload();
			Assert.Equal(1, PlayerPrefs.GetInt("LevelSchoolStars"));
			// Climb gently to 6 while the lesson talks through the controls.
			Until(9, 60f, () =>
			{
				float z = Play.Obj("Player").transform.eulerAngles.z;
				Input.SetMouse(At.y < 6f ? 150f : 213f, At.y < 6f ? 100f : 300f, (At.y < 6f && z > 82f) || (At.y >= 6f && z < 89f));
			});
			Play.Wait(3.1f);
			Assert.True(Play.Shows("Now, gain some speed, pull the nose up and keep it pressed."));
			Until(10, 10f, () => Input.SetMouse(150f, 100f, true));
			// The loop turns the plane round; brake to turn it back.
			Assert.True(Play.Until(() => Plane.player_direction == -1, 10f));
			Input.SetMouse(100f, 213f, true);
			Assert.True(Play.Until(() => Plane.player_direction == 1, 10f));
			Input.SetMouse(0f, 0f, false);
			Until(11, 10f);
			Play.Wait(3.1f);
			Assert.Contains(Play.Draws("DrawTextureWithTexCoords"), d => d.Texture == "arrow" && d.Text == new Rect(1f, 0f, -1f, 1f).ToString());
			Until(12, 10f);
			Play.Wait(3.1f);
			Assert.Contains(Play.Draws("DrawTextureWithTexCoords"), d => d.Texture == "arrow" && d.Text == new Rect(0f, 0f, 1f, 1f).ToString());
			// The bomber waits ahead; the gun hits it, and shot down it scores 200 once.
			Until(14, 20f);
			zero bomber = School.fighterStart.GetComponent<zero>();
			Assert.True(bomber.gameObject.activeSelf);
			Assert.Equal(At.x - 6f, bomber.transform.position.x, 1);
			Play.Hold(1200f, 450f, 1f);
			Assert.True(bomber.unitHealth < 200f);
			int score = GlobalData.playerScore;
			bomber.generateDamage(bomber.unitHealth, 99f, Play.Obj("Player").transform);
			bomber.generateDamage(10f, 99f, Play.Obj("Player").transform);
			Assert.Equal(score + 200, GlobalData.playerScore);
			Until(16, 10f);
			PlayerPrefs.Reload();
			Assert.Equal(2, PlayerPrefs.GetInt("LevelSchoolStars"));
			// Over the targets, bombs away.
			Building[] targets = { School.bombingTargetA.GetComponent<Building>(), School.bombingTargetB.GetComponent<Building>(), School.bombingTargetC.GetComponent<Building>() };
			Assert.Equal(-20f, At.x, 0);
			Until(17, 30f, () => Input.SetMouse(1040f, 100f, targets.Any(t => t.unitHealth > 0f && Mathf.Abs(At.x - t.transform.position.x) < 0.5f)));
			Play.Wait(3.1f);
			Assert.True(Play.Shows("Well done. All targets are destroyed."));
			Until(19, 20f);
			Land("Carrier", 50f);
			Assert.True(School.currentEvent >= 20);
			Play.Wait(2.1f);
			Assert.True(Play.Shows("Congratualtions, you have succesfully landed."));
			Assert.True(Play.Until(() => Engine.LoadedScene == "LevelLoader", 20f));
			PlayerPrefs.Reload();
			Assert.Equal(3, PlayerPrefs.GetInt("LevelSchoolStars"));
			Assert.True(Play.Until(() => Engine.LoadedScene == "MainGameMenu", 5f));
			OnlyTheLoadError();
		}

		[Fact]
		public void FlightSchoolLandingTooEarlyGoesBackToTakeOffAndACrashRestartsTheLesson()
		{
			StartLevel("LevelSchool");
			Play.Wait(2.1f);
			Play.Click(Play.Find("Start"));
			TakeOff();
			Assert.InRange(School.currentEvent, 3, 8);
			Move(45f, -1.5f);
			Land("Carrier", 40f);
			Assert.Equal(1, School.currentEvent);
			Play.Wait(2.1f);
			Assert.True(Play.Shows("Push the joystick to the left to accelarate the plane."));
			// On to the bomber, then low into the carrier's hull.
			TakeOff();
			School.currentEvent = 13;
			Until(14, 12f);
			Move(40f, -2.5f);
			Assert.True(Play.Until(() => Plane.crashPlane, 10f));
			Play.Wait(0.1f);
			Assert.True(Play.Shows("Let's try that again."));
			Assert.True(Play.Until(() => School.currentEvent == 1, 13f));
			Play.Wait(2.1f);
			Assert.True(Plane.playerLanded);
			Assert.True(Play.Shows("Push the joystick to the left to accelarate the plane."));
			// Slow off the mark and off the highlight, speed 2 still brings the pull-up hint for its own time.
			Play.Wait(2f);
			Until(2, 5f, () => Input.SetMouse(30f, 300f, true));
			Assert.True(Play.Shows("Push down to pull the plane up."));
			// The bomber, its shadow long detached, comes again.
			TakeOff();
			School.currentEvent = 13;
			Until(14, 12f);
			Play.Wait(0.1f);
			Assert.NotNull(School.fighterStart.GetComponent<zero>().zeroShadow);
			OnlyTheLoadError();
		}
	}
}

using System.Reflection;
using UnityEngine;
using Xunit;

namespace Tests
{
	/// <summary>Flying the player's plane: take-off, flight, landing and the phone's touch controls (UserInput, audioTest).</summary>
	public class FlightTests
	{
		/// <summary>A level started as the level select starts it (its own mission logic), with a fresh plane; on a phone
		/// the intro page comes first, as it is what tells the game it runs on Android.</summary>
		static UserInput Level(string name, bool phone = false)
		{
			Play.StartLevel(phone ? null : name, name);
			if (phone)
			{
				Engine.Platform = RuntimePlatform.Android;
				Engine.LoadScene("IntroPage");
				Engine.Step();
				Engine.LoadScene(name);
				Engine.Step();
			}
			return Play.Get<UserInput>("Player");
		}

		/// <summary>Holds the desktop stick (the mouse) at a screen point, y up from the bottom.</summary>
		static void Stick(float x, float y, float seconds)
		{
			Play.Hold(x, Screen.height - y, seconds);
		}

		static T Field<T>(UserInput ui, string name)
		{
			return (T)typeof(UserInput).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(ui);
		}

		/// <summary>The object's world rotation is (about) the given Euler angles.</summary>
		static void Turned(Transform t, float x, float y, float z)
		{
			Assert.InRange(Quaternion.Angle(t.rotation, Quaternion.Euler(x, y, z)), 0f, 2f);
		}

		static bool Contacts(UserInput ui)
		{
			return Field<bool>(ui, "allowCollisionTrigger");
		}

		/// <summary>Full stick ahead: off the deck by speed, then flying level until crash contacts are on.</summary>
		static void TakeOff(UserInput ui)
		{
			Stick(20f, 213f, 3f);
			Assert.True(Play.Until(() => Contacts(ui), 4f));
		}

		[Fact]
		public void TheStickTakesThePlaneOffTheCarrierDeck()
		{
			UserInput ui = Level("Level006");
			Transform plane = ui.transform;
			Input.SetMouse(150f, 213f, true);
			Play.Wait(4f);
			Assert.True(ui.playerLanded);
			Assert.InRange(ui.speed.x, 1f, 2.75f);
			Assert.InRange(plane.position.x, 174f, 182f);
			Assert.True(Play.Until(() => !ui.playerLanded, 5f));
			// Below take-off speed it rolls off the deck's front (x 174) into the air.
			Assert.True(plane.position.x < 174f);
			float airborne = Time.time;
			Assert.False(Contacts(ui));
			Assert.True(Play.Until(() => Contacts(ui), 5f));
			Assert.True(Time.time - airborne > 2f);
			Input.SetMouse(150f, 213f, false);
			Play.Wait(1f);
			Assert.False(ui.playerLanded);
			Assert.InRange(plane.position.y, -2.2f, 0f);
			Play.NoErrors();
		}

		[Fact]
		public void PastTakeOffSpeedTheDeckIsLeftAndACorsairFoldsItsGear()
		{
			UserInput ui = Level("Level006");
			ui.planeType = "corsair";
			Transform plane = ui.transform;
			Input.SetMouse(20f, 213f, true);
			Assert.True(Play.Until(() => !ui.playerLanded, 5f));
			Assert.True(plane.position.x > 174f);
			Assert.True(ui.speed.x > 2.75f);
			Assert.Equal(1, Field<int>(ui, "landinggearstate"));
			// Ten units clear of the deck the gear comes up.
			Assert.True(Play.Until(() => Field<int>(ui, "landinggearstate") == 2, 5f));
			Assert.True(plane.position.x < 164f);
			Input.SetMouse(20f, 213f, false);
			Play.NoErrors();
		}

		[Fact]
		public void TheStickClimbsAndDivesWithCameraShadowFuelAndEngineFollowing()
		{
			UserInput ui = Level("Level006");
			Transform plane = ui.transform;
			Transform shadow = ui.playerShadow;
			Transform cam = Play.Obj("Main Camera").transform;
			AudioSource engine = Play.Get<AudioSource>("AudioListener");
			Stick(20f, 213f, 4f);
			// Full stick ahead holds the air top speed, and the engine's pitch rises with it.
			Assert.False(ui.playerLanded);
			Assert.Equal(5f, ui.speed.x);
			Assert.Equal(0.8f, engine.pitch, 3);
			float fuel = GlobalData.playerFuel;
			Assert.InRange(fuel, 90f, 99.9f);
			float y = plane.position.y;
			Stick(100f, 100f, 0.5f);
			Play.Wait(1f);
			Assert.True(plane.position.y > y + 1f);
			Stick(100f, 330f, 0.8f);
			y = plane.position.y;
			Play.Wait(0.5f);
			Assert.True(plane.position.y < y - 0.3f);
			// The stick in the middle, pushed a little, levels the nose.
			Stick(213f, 300f, 0.5f);
			Assert.InRange(plane.eulerAngles.z, 88.5f, 90.5f);
			Assert.True(GlobalData.playerFuel < fuel - 2f);
			// The main camera is kept on the plane; the chase camera (cameraLerp) closes in on it from behind.
			Assert.Equal(new Vector3(plane.position.x, plane.position.y, -5f), cam.position);
			Transform chase = Play.Obj("ChaseCamera").transform;
			Assert.InRange(chase.position.x - plane.position.x, 0f, 6f);
			Assert.InRange(chase.position.y - plane.position.y, -1f, 1f);
			// Over the sea the shadow rests at -2.7 under the plane, full size.
			Assert.InRange(shadow.position.x, plane.position.x, plane.position.x + 0.1f);
			Assert.Equal(-2.7f, shadow.position.y, 3);
			Assert.Equal(1f, shadow.localScale.x, 3);
			// Over the city's ground (a shadow receiver) it lies on it, smaller the higher the plane.
			Assert.True(Play.Until(() => plane.position.x < 135f, 10f));
			float top = Play.Obj("cityGround/tile2").GetComponent<Collider>().bounds.max.y;
			Assert.Equal(top - 0.05f, shadow.position.y, 3);
			Assert.Equal(1f - (plane.position.y - top) / 10f, shadow.localScale.x, 2);
			Assert.InRange(shadow.position.x, plane.position.x, plane.position.x + 0.1f);
			Play.NoErrors();
		}

		[Fact]
		public void AHeldPullLoopsAndTheLevelsEdgeTurnsThePlaneBack()
		{
			UserInput ui = Level("Level006");
			Transform plane = ui.transform;
			Stick(20f, 213f, 3.5f);
			float y = plane.position.y;
			// Held back and ahead, the nose keeps coming round: up, over the top, onto its back.
			Stick(100f, 100f, 2.6f);
			Assert.True(plane.position.y > y + 5f);
			Assert.InRange(plane.eulerAngles.z, 270f, 360f);
			// Let go on its back, it ends the half loop and rolls upright, flying the other way.
			Assert.True(Play.Until(() => ui.player_direction == -1, 5f));
			Turned(plane, 0f, 180f, 90f);
			float x = plane.position.x;
			Play.Wait(1f);
			Assert.True(plane.position.x > x + 4f);
			// Past the right edge (x 230) the stick is ignored: the plane slows and turns back.
			Input.SetMouse(400f, 213f, true);
			Assert.True(Play.Until(() => plane.position.x > 230f, 15f));
			Assert.True(Play.Until(() => ui.player_direction == 1, 5f));
			Input.SetMouse(400f, 213f, false);
			Turned(plane, 0f, 0f, 90f);
			x = plane.position.x;
			Play.Wait(1f);
			Assert.True(plane.position.x < x - 1.5f);
			Play.NoErrors();
		}

		[Fact]
		public void ComingBackLevelOntoTheDeckTheSlingCatchesThePlaneThenItIsRearmed()
		{
			UserInput ui = Level("Level006");
			Transform plane = ui.transform;
			Stick(20f, 213f, 3f);
			Stick(100f, 100f, 0.4f);
			Stick(213f, 300f, 0.7f);
			ui.generateDamage(30f, 7f);
			// The stick held against the flight slows the plane below the air minimum: it turns round.
			Input.SetMouse(400f, 213f, true);
			Assert.True(Play.Until(() => ui.forced_turn == 2, 2f));
			Input.SetMouse(400f, 213f, false);
			Assert.True(Play.Until(() => ui.forced_turn == 0, 3f));
			Assert.Equal(-1, ui.player_direction);
			Turned(plane, 0f, 180f, 90f);
			Turned(ui.playerShadow.transform, 270f, 90f, 0f);
			Play.Click(1040f, Screen.height - 90f);
			Assert.Equal(11, ui.weaponCounter);
			// Back over the carrier level at deck height: the first sling catches it.
			Assert.True(Play.Until(() => ui.playerLanded, 6f));
			Assert.InRange(plane.position.x, 174f, 176.5f);
			Engine.Step();
			Assert.InRange(ui.speed.x, 1.5f, 1.7f);
			Assert.False(ui.crashPlane);
			Assert.Equal(70f, GlobalData.playerHealth);
			// Braked to a stop on deck, it is repaired, refuelled and rearmed; the damage counts against the stars.
			Input.SetMouse(50f, 213f, true);
			Assert.True(Play.Until(() => ui.speed.x <= 0.25f, 3f));
			Input.SetMouse(50f, 213f, false);
			Play.Wait(0.5f);
			Assert.True(ui.playerLanded);
			Assert.InRange(plane.position.x, 174f, 186f);
			Assert.Equal(100f, GlobalData.playerHealth);
			Assert.Equal(100f, GlobalData.playerFuel);
			Assert.Equal(12, ui.weaponCounter);
			Assert.Equal(30f, GlobalData.totalDamageTaken);
			Play.NoErrors();
		}

		[Fact]
		public void FuelBurnsWithSpeedWarnsWhenLowAndWhenEmptyThePlaneGlidesDown()
		{
			UserInput ui = Level("Level006");
			Transform plane = ui.transform;
			Stick(20f, 213f, 4f);
			float fuel = GlobalData.playerFuel;
			Engine.Step();
			Assert.Equal(fuel - 0.0035f * ui.speed.x, GlobalData.playerFuel, 4);
			// Late in a flight the warning blinks on (33-31), off (31-29), on again (29-27).
			GlobalData.playerFuel = 33.5f;
			Play.Wait(0.2f);
			Assert.False(Play.Shows("Low Fuel"));
			Assert.True(Play.Until(() => Play.Shows("Low Fuel"), 1f));
			Assert.True(Play.Until(() => !Play.Shows("Low Fuel"), 2.5f));
			Assert.InRange(GlobalData.playerFuel, 29f, 31f);
			Assert.True(Play.Until(() => Play.Shows("Low Fuel"), 2.5f));
			GlobalData.playerFuel = 0.05f;
			Assert.True(Play.Until(() => Play.Shows("Fuel Empty"), 1f));
			// Empty, full stick ahead gives no thrust: it glides down, no faster than 2.5.
			float y = plane.position.y;
			Stick(20f, 213f, 1f);
			Assert.InRange(ui.speed.x, 2f, 2.49f);
			Assert.True(plane.position.y < y - 0.4f);
			Play.NoErrors();
		}

		[Fact]
		public void TouchdownLandsLevelAndSlowBetweenTheEndsAndCrashesSteepOrSinking()
		{
			// (x, nose, speed, sink) over the strip at -170 (deck -2.5) or the carrier at 180 (deck -2), then what follows.
			var bands = new[]
			{
				(-170f, 90f, 1.9f, 0f, "landed", 100f),
				(180f, 105f, 3f, 0f, "levelled", 100f),
				(180f, 105f, 1.9f, 0f, "crashed", 100f),
				(180f, 125f, 3f, 0f, "crashed", 0f),
				(180f, 90f, 3f, -2f, "crashed", 0f),
			};
			foreach (var (x, nose, speed, sink, outcome, health) in bands)
			{
				UserInput ui = Level("Level006");
				TakeOff(ui);
				ui.transform.position = new Vector3(x, (x < 0f ? -2.5f : -2f) + 0.05f, 0f);
				ui.transform.eulerAngles = new Vector3(0f, 0f, nose);
				ui.speed = new Vector3(speed, sink, 0f);
				Engine.Step();
				string band = x + " " + nose + " " + speed + " " + sink + ": " + ui.playerLanded + " " + ui.crashPlane + " " + GlobalData.playerHealth;
				Assert.True(ui.crashPlane == (outcome == "crashed"), band);
				// A steep or sinking touchdown also does more damage than full health.
				Assert.True(health > 0f ? GlobalData.playerHealth == health : GlobalData.playerHealth <= 0f, band);
				if (outcome == "landed")
				{
					Assert.True(ui.playerLanded, band);
				}
				if (outcome == "levelled")
				{
					// A little nose-down and fast: put level, slowed to three quarters, still flying.
					Assert.False(ui.playerLanded, band);
					Assert.InRange(ui.transform.eulerAngles.z, 85f, 95f);
					Assert.InRange(ui.speed.x, 2.2f, 2.3f);
				}
				Play.NoErrors();
			}
		}

		[Fact]
		public void OnAPhoneTheStickFireAndPauseAreasReadTouches()
		{
			try
			{
				UserInput ui = Level("Level006", true);
				Assert.Equal("Android", GlobalData.Platform);
				Transform plane = ui.transform;
				// The mouse alone does nothing on a phone; a finger on the stick does.
				Stick(20f, 213f, 1f);
				Assert.Equal(0f, ui.speed.x);
				Input.SetTouches(new Vector2(20f, 213f));
				Assert.True(Play.Until(() => !ui.playerLanded, 4f));
				// A second finger on the gun button fires, a tap on the bomb button drops one.
				Input.SetTouches(new Vector2(20f, 213f), new Vector2(1200f, 270f));
				Play.Wait(0.5f);
				Assert.Contains(Engine.Objects(), o => o.activeInHierarchy && o.GetComponent<weapons>() != null && o.GetComponent<weapons>().type == 0 && o.GetComponent<weapons>().owner == plane);
				Input.SetTouches(new Vector2(1040f, 90f));
				Engine.Step();
				Assert.Equal(11, ui.weaponCounter);
				// The top-left corner pauses; Continue goes on.
				Input.SetTouches(new Vector2(100f, 700f));
				Engine.Step();
				Input.SetTouches();
				Play.Wait(0.5f);
				Assert.Equal(0f, Time.timeScale);
				Assert.True(Play.Shows("Continue") && Play.Shows("Quit"));
				float x = plane.position.x;
				Input.SetTouches(new Vector2(640f, Screen.height - Play.Find("Continue").center.y));
				Engine.Step();
				Input.SetTouches();
				Play.Wait(0.5f);
				Assert.Equal(1f, Time.timeScale);
				Assert.False(Play.Shows("Continue"));
				Assert.True(plane.position.x < x - 1f);
				Play.NoErrors();
			}
			finally
			{
				Input.SetTouches();
				Engine.Platform = RuntimePlatform.LinuxPlayer;
				GlobalData.Platform = "Windows";
			}
		}
	}
}

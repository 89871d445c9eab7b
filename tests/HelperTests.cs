using System.Linq;
using UnityEngine;
using Xunit;
using static Tests.MissionTests;

namespace Tests
{
	public class HelperTests
	{
		static Renderer Shown(string path)
		{
			return GameObject.Find("mapDetails/" + path).GetComponent<Renderer>();
		}

		// ---- Minimap ----

		[Fact]
		public void MinimapBarShowsInFlightWithIconsAtOneTwentiethAndAlertsBlinkOnTheirSide()
		{
			StartLevel("Level003");
			Assert.DoesNotContain(Play.Draws("DrawTexture"), d => d.Texture == "mapRenderTexture");
			TakeOff();
			Assert.Contains(Play.Draws("DrawTexture"), d => d.Texture == "mapRenderTexture" && d.Rect.Equals(new Rect(384f, 72f, 512f, 72f)));
			Assert.Contains(Play.Draws("DrawTexture"), d => d.Texture == "mapFrame");
			Play.Wait(4f);
			foreach ((string unit, string icon) in new[] { ("Player", "mapIcon_Player"), ("Carrier", "mapIcon_Carrier"), ("enemyIsland", "mapIcon_Island_enemy") })
			{
				Vector3 p = Play.Obj(unit).transform.position;
				GameObject mark = Play.Get<MapObject>(unit).MapIconObject;
				Assert.Equal(new Vector3(p.x * 0.05f, -103.99f, -0.7f + p.y * 0.05f).ToString(), mark.transform.position.ToString());
				Assert.Equal(icon, mark.GetComponent<Renderer>().sharedMaterial.name);
				Assert.Equal(LayerMask.NameToLayer("MapRender"), mark.layer);
			}
			// A fighter has come in by now, with its own icon.
			Assert.Contains(Engine.Objects(), o => o.GetComponent<zero>() != null && o.activeSelf && o.GetComponent<MapObject>().MapIconObject.GetComponent<Renderer>().sharedMaterial.name == "mapIcon_Zero");
			Vector3 cam = Camera.main.transform.position;
			Transform map = Play.Obj("mapDetails/MapCamera").transform;
			// Each icon quad lies flat, its face (toward its -z) up to the map camera looking down.
			Assert.All(Engine.Objects().Where(o => o.name == "mapIcon"), o => Assert.True(Vector3.Dot(o.transform.forward, map.forward) > 0.999f));
			Assert.Equal(cam.x * 0.05f, map.position.x, 3);
			Assert.Equal(-0.7f + cam.y * 0.05f, map.position.z, 3);
			Assert.Equal(-100f, map.position.y, 3);
			// A bomber closing in from the right (zero.cs:914): the right arrow and the bombing text blink, the red overlay pulses.
			mapRenderUI ui = map.GetComponent<mapRenderUI>();
			Renderer red = Shown("MapRed");
			ui.showBomberAlert(1, Time.time);
			bool[] on = { true, false, true, false, true, false };
			// Its alpha rises 0.01 a frame for a second, then falls back.
			float[] alpha = { 0.15f, 0.45f, 0.45f, 0.15f };
			float a0 = red.material.color.a;
			for (int i = 0; i < 6; i++)
			{
				Play.Wait(i == 0 ? 0.25f : 0.5f);
				Assert.Equal(on[i], Shown("MapCamera/torpedoAlertRight").enabled);
				Assert.Equal(on[i], Shown("MapCamera/bombingAlertText").enabled);
				Assert.False(Shown("MapCamera/torpedoAlertLeft").enabled);
				Assert.False(Shown("MapCamera/torpedoAlertText").enabled);
				if (i < 4)
				{
					Assert.True(red.enabled);
					Assert.InRange(red.material.color.a - a0, alpha[i] - 0.03f, alpha[i] + 0.03f);
				}
			}
			Assert.False(red.enabled);
			// A torpedo plane from the left (zero.cs:857).
			ui.showTorpedoAlert(-1, Time.time);
			Play.Wait(0.25f);
			Assert.True(Shown("MapCamera/torpedoAlertLeft").enabled);
			Assert.True(Shown("MapCamera/torpedoAlertText").enabled);
			Play.NoErrors();
		}

		// ---- Sound ----

		[Fact]
		public void EffectsPlayByDistanceGunAtMostOnceASecondAndNothingWithAudioOff()
		{
			StartLevel("Level000");
			AudioSource engine = Play.Get<AudioSource>("AudioListener");
			Assert.True(engine.isPlaying && !engine.mute);
			Assert.Equal(0.5f, engine.volume);
			Assert.Equal(0.3f, engine.pitch, 3);
			ParticleManager effects = Play.Get<ParticleManager>("LevelGameData");
			Vector3 me = At;
			effects.CreateExplosionParticleSystem(me + new Vector3(3f, 4f, 0f));
			Assert.Matches("^sound au_expl[123] 0.75$", Engine.Sounds.Last());
			int heard = Engine.Sounds.Count;
			effects.CreateExplosionParticleSystem(me + new Vector3(11f, 0f, 0f));
			Assert.Equal(heard, Engine.Sounds.Count);
			TakeOff();
			Assert.Equal(0.3f + Plane.speed.x / 10f, engine.pitch, 3);
			var gun = new System.Collections.Generic.List<float>();
			Engine.Report = s => gun.AddRange(s == "sound au_mgun 1.00" ? new[] { Time.time } : new float[0]);
			Play.Hold(1200f, 450f, 3.5f);
			Assert.InRange(gun.Count, 3, 4);
			Assert.All(gun.Skip(1).Zip(gun, (b, a) => b - a), gap => Assert.True(gap > 1f));
			StartLevel("Level000", false);
			Assert.True(Play.Get<AudioSource>("AudioListener").mute);
			Play.Get<ParticleManager>("LevelGameData").CreateExplosionParticleSystem(At);
			Assert.Empty(Engine.Sounds);
			Engine.Report = s => { };
			Play.NoErrors();
		}

		// ---- Pickups and triggers ----

		[Fact]
		public void HealthPickupAddsFadesBackOrGoesAndTheSeaSinksThePlaneWithItsSmokeOff()
		{
			StartLevel("Level003");
			TakeOff();
			Plane.generateDamage(50f, 7f);
			GameObject pickup = Play.Obj("healthPickUp");
			Renderer look = pickup.GetComponent<Renderer>();
			Move(-76f, 3f);
			Assert.True(Play.Until(() => GlobalData.playerHealth == 75f, 3f));
			Assert.False(look.enabled);
			Assert.False(pickup.GetComponent<Collider>().enabled);
			Assert.Equal(0f, look.material.color.a);
			Play.Wait(9.5f);
			Assert.False(look.enabled);
			Play.Wait(0.6f);
			Assert.True(look.enabled);
			Assert.InRange(look.material.color.a, 0.01f, 0.2f);
			Assert.True(Play.Until(() => pickup.GetComponent<Collider>().enabled, 1.1f));
			// Set to go for good, it is gone after the next pass.
			pickup.GetComponent<PickUp>().respotAfterSeconds = 0f;
			Move(-76f, 3f);
			Assert.True(Play.Until(() => pickup == null, 3f));
			Assert.Equal(100f, GlobalData.playerHealth);
			// Nose down into the sea.
			Assert.True(Play.Obj("Player/body/ParticlesPlayerFire").GetComponent<ParticleSystem>().emissionRate > 0f);
			Engine.Sounds.Clear();
			Assert.True(Play.Until(() =>
			{
				Input.SetMouse(150f, 300f, true);
				return Plane.sinkPlane;
			}, 5f));
			Input.SetMouse(0f, 0f, false);
			Assert.Equal(-0.0125f, Plane.waterHitSpeed.y);
			foreach (string smoke in new[] { "ParticlesPlayerWhiteSmoke", "ParticlesPlayerBlackSmoke", "ParticlesPlayerFire" })
			{
				Assert.Equal(0f, Play.Obj("Player/body/" + smoke).GetComponent<ParticleSystem>().emissionRate);
			}
			Assert.Contains("sound bigsplash 1.00", Engine.Sounds);
			Play.NoErrors();
		}

		[Fact]
		public void CheckpointRecordsTheRespawnPointOrEndsTheLevelAndATriggerGroupGoesOnEntry()
		{
			StartLevel("Level001");
			TakeOff();
			Move(-55f, -1.5f);
			Assert.True(Play.Until(() => GlobalData.CurrentCheckPoint == new Vector3(-60f, 5f, 0f), 3f));
			Assert.False(GlobalData.levelComplete);
			Play.Get<CheckPoint>("checkPoint").endOfLevel = true;
			Move(-55f, -1.5f);
			Assert.True(Play.Until(() => GlobalData.levelComplete, 3f));
			Play.Wait(0.1f);
			Assert.True(Play.Shows("Next"));
			Assert.True(Play.Shows("Quit"));
			// Level005: the agent's men put out both searchlights when the plane passes.
			StartLevel("Level005");
			GameObject[] lights = Play.Get<ACtivateObjectsOnEnter>("lightsOut").objectsToACtivate;
			TakeOff();
			Move(-136f, 2f);
			Assert.True(Play.Until(() => lights.All(l => l == null), 3f));
			Assert.NotNull(Play.Obj("lightsOut"));
			Assert.Null(Play.Get<ACtivateObjectsOnEnter>("lightsOut"));
			Play.NoErrors();
		}

		// ---- Scene helpers ----

		[Fact]
		public void SceneHelpersDoWhatTheirCodeSaysInTheScenesThatHoldThem()
		{
			// Level001: fifteen trees between the markers, on the layer-19 land (top -2.75, x -200..-110) or else at -2.9.
			StartLevel("Level001");
			GameObject[] trees = Engine.Objects().Where(o => o.name.StartsWith("treeB_Sprite")).ToArray();
			Assert.Equal(15, trees.Length);
			Assert.All(trees, t =>
			{
				Vector3 p = t.transform.position;
				Assert.InRange(p.x, -200f, 80f);
				Assert.InRange(p.z, -2.5f, 2f);
				Assert.Equal(p.x < -110f ? -2.75f : -2.9f, p.y, 3);
			});
			Assert.Equal(DepthTextureMode.Depth, Play.Get<Camera>("Main Camera").depthTextureMode);
			// Level004: the destroyer's radar turns 100 degrees a second (Yspeed 2).
			StartLevel("Level004");
			Transform radar = Play.Obj("radar").transform;
			float y0 = radar.eulerAngles.y;
			Play.Wait(0.5f);
			Assert.Equal((y0 + 50f) % 360f, radar.eulerAngles.y, 0);
			// Turned on X instead (Xspeed 2), it goes on past 90 degrees: 150 after 1.5 s.
			radar.GetComponent<ObjectRotation>().Yspeed = 0f;
			radar.GetComponent<ObjectRotation>().Xspeed = 2f;
			Play.Wait(1.5f);
			Assert.Equal(-0.866f, radar.up.y, 2);
			// Level005: the agent faces the camera, then turns about by its pre-rotation.
			StartLevel("Level005");
			Transform agent = Play.Obj("agent").transform;
			Vector3 away = (agent.position - Camera.main.transform.position).normalized;
			Assert.True(Vector3.Dot(agent.forward, away) > 0.999f);
			// Level006: the chase camera starts on the plane and follows it; the city tiles still take hits after fixColliders.
			StartLevel("Level006");
			Transform chase = Play.Obj("ChaseCamera").transform;
			Assert.Equal(new Vector3(183f, -1.875f, -5f).ToString(), chase.position.ToString());
			Assert.Equal("tile1", Physics.Raycast(new Vector3(122f, 0f, 0f), Vector3.down, out RaycastHit hit, 10f, 1 << 9) ? hit.collider.name : null);
			TakeOff();
			Assert.InRange(chase.position.x, At.x, 183f - 1f);
			// It also draws its own HUD (cameraLerp is a GlobalData).
			Assert.Equal(2, Play.Draws().Count(d => d.Text == "Menu"));
			// Level007: the terrain is put on the ground as land; a civilian's health counts each hit id once.
			StartLevel("Level007");
			Assert.All(Play.Obj("landscape/terrain").GetComponentsInChildren<BoxCollider>(), b =>
			{
				Assert.Equal(new Vector3(b.transform.position.x, -3.25f, -0.21f).ToString(), b.transform.position.ToString());
				Assert.Equal(9, b.gameObject.layer);
				Assert.Equal("Land", b.tag);
				Assert.True(b.isTrigger);
			});
			UnitHealth civilian = Play.Get<UnitHealth>("civilian1");
			foreach (float id in new[] { 1f, 1f, 2f, 1f })
			{
				civilian.decreaseHealth(10f, id);
			}
			Assert.Equal(970f, civilian.unitHealth);
			// Level008: the frame-time readout, averaged over frames.
			StartLevel("Level008");
			Play.Wait(2f);
			Assert.True(Play.Shows("16.7 ms (60 fps)"));
			Play.NoErrors();
		}

		// ---- The ball (GlobalData.cs:755 throws each frame there: killPlayer's GlobalData.Update reads UserInput on the ball) ----

		/// <summary>The Ball scene, with the hazard and kill zone set as given before anything starts.</summary>
		static GameObject Ball(bool killZone, float respot, bool rightMarker = true)
		{
			GlobalData.playerHealth = 100f;
			GlobalData.playerIsAlive = true;
			Play.Start(null);
			Engine.LoadScene("Ball");
			Play.Obj("killZone").GetComponent<Collider>().enabled = killZone;
			Play.Obj("cameraBoundsBottomRight").SetActive(rightMarker);
			DamagePlayer hazard = Play.Get<DamagePlayer>("hazard");
			hazard.removeOnTouched = !killZone;
			hazard.explosiveForce = killZone ? 0f : 0.5f;
			hazard.respotAfterSeconds = respot;
			Engine.Step();
			return Play.Obj("Player");
		}

		[Fact]
		public void BallBouncesInItsBoundsTheHazardHurtsTheBumperBlastsOnceAndTheKillZoneEndsIt()
		{
			Rigidbody ball = Ball(true, 5f).GetComponent<Rigidbody>();
			Assert.True(Play.Until(() => GlobalData.playerHealth == 90f, 1f));
			Assert.True(Play.Until(() => ball.velocity.y > 0f, 1f));
			Assert.Equal(2.5f, ball.velocity.x);
			Assert.True(ball.transform.position.y >= -4f);
			Assert.True(Play.Until(() => ball.velocity.x < -10f, 3f));
			// Back from the left wall it passes the bumper again unharmed, into the kill zone, where its clinger hides it.
			Assert.True(Play.Until(() => ball.velocity.x > 10f, 2f));
			Assert.True(Play.Until(() => !GlobalData.playerIsAlive, 2f));
			Assert.True(ball.velocity.x > 10f);
			Assert.False(ball.gameObject.activeSelf);
			Assert.False(ball.GetComponent<Renderer>().enabled);
			Assert.All(Play.Errors, e => Assert.Contains("GlobalData.processPlayerHealth", e));
			GlobalData.playerIsAlive = true;
		}

		[Fact]
		public void HazardPushesFadesAndReturnsAndTheModelStretchesWithTheBallsUpwardSpeed()
		{
			Rigidbody ball = Ball(false, 5f).GetComponent<Rigidbody>();
			GameObject hazard = Play.Obj("hazard");
			Transform model = Play.Obj("ballModel").transform;
			Assert.True(Play.Until(() => GlobalData.playerHealth == 90f, 1f));
			Assert.NotEqual(2.5f, ball.velocity.x);
			Assert.False(hazard.GetComponent<Collider>().enabled);
			// Hit on the way down, the model keeps its shape.
			Assert.Equal(Vector3.one, model.localScale);
			Play.Wait(1.05f);
			Assert.False(hazard.GetComponent<Renderer>().enabled);
			Assert.True(Play.Until(() => hazard.GetComponent<Renderer>().enabled, 5f));
			// Faded back in, it hurts again.
			// Hit on the way up this time, the ball stretches the model it sits under by its upward speed, until that is gone.
			Assert.True(Play.Until(() => GlobalData.playerHealth == 80f, 2f));
			float up = ball.velocity.y;
			Assert.True(up > 0.5f);
			Engine.Step();
			Assert.Equal(0.5f + up / 10f, model.localScale.y, 0.001f);
			Assert.True(Play.Until(() => model.localScale == Vector3.one, 3f));
			Assert.True(ball.velocity.y <= 0.5f);
			Assert.All(Play.Errors, e => Assert.Contains("GlobalData.processPlayerHealth", e));
		}

		[Fact]
		public void BallWarnsOfAMissingMarkerTellsTapsApartKeepsItsScaleLimitsAndAHazardCanGoForGood()
		{
			GameObject go = Ball(false, 0f, false);
			Play.Obj("bumper").SetActive(false);
			Assert.True(Play.Shows("cameraBoundXRight not defined\ncameraBoundYLow not defined"));
			// The right and low bounds fall back to 1 and -1: the ball turns back up at y -1, and left at x 1.
			Assert.True(Play.Until(() => go.GetComponent<Rigidbody>().velocity.y > 0f, 2f));
			Assert.InRange(go.transform.position.y, -1f, -0.8f);
			Assert.True(Play.Until(() => go.GetComponent<Rigidbody>().velocity.x < 0f, 3f));
			Assert.InRange(go.transform.position.x, 0.9f, 1f);
			Assert.True(Play.Until(() => Play.Obj("hazard") == null, 3f));
			Play.Click(640f, 360f);
			Assert.True(ballPhysics.singleclick && !ballPhysics.doubleclick);
			Play.Click(640f, 360f);
			Assert.True(ballPhysics.doubleclick);
			Play.Wait(0.3f);
			Assert.False(ballPhysics.singleclick || ballPhysics.doubleclick);
			// Growing by 0.5, the clinger scales out with the ball and is moved 0.5 further out along its line from the centre.
			ballPhysics ball = go.GetComponent<ballPhysics>();
			Transform clinger = go.transform.Find("Clingers");
			ball.newScale(0.5f);
			Assert.Equal(1.5f, go.transform.localScale.x);
			Assert.Equal(0.55f * 1.5f + 0.5f, Vector3.Distance(clinger.position, go.transform.position), 3);
			Assert.Same(go.transform, clinger.parent);
			ball.newScale(2f);
			Assert.Equal(3f, go.transform.localScale.x);
			ball.newScale(-5f);
			Assert.Equal(0.5f, go.transform.localScale.x);
			Assert.All(Play.Errors, e => Assert.Contains("GlobalData.processPlayerHealth", e));
		}
	}
}

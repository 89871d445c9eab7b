using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class CombatTests
	{
		/// <summary>A fresh level with its own mission logic, full health and fuel.</summary>
		static void StartLevel(string level)
		{
			Play.StartLevel(level);
			Play.Wait(0.5f);
		}

		static ParticleManager Manager
		{
			get { return Play.Get<ParticleManager>("LevelGameData"); }
		}

		/// <summary>The pooled objects made from one prefab, in the order the pool made them.</summary>
		static GameObject[] Pool(string prefab)
		{
			return Engine.Objects().Where(o => o.name == prefab + "(Clone)").ToArray();
		}

		/// <summary>Runs frames and notes the time of each bullet fired: a shot gives its pooled bullet a new uniqueId.</summary>
		static List<float> Shots(float seconds, System.Func<bool> during = null)
		{
			weapons[] pool = Pool("weaponBullet").Select(o => o.GetComponent<weapons>()).ToArray();
			float[] ids = pool.Select(w => w.uniqueId).ToArray();
			var times = new List<float>();
			for (int i = 0; i < seconds * 60; i++)
			{
				bool counts = during == null || during();
				Engine.Step();
				for (int j = 0; j < pool.Length; j++)
				{
					if (pool[j].uniqueId != ids[j])
					{
						ids[j] = pool[j].uniqueId;
						if (counts && (during == null || during()))
						{
							times.Add(Time.time);
						}
					}
				}
			}
			return times;
		}

		const float FireX = 1200f, FireY = 270f, BombX = 1040f, BombY = 100f;

		/// <summary>The pooled blasts (the explosion particle systems share their prefab's name).</summary>
		static GameObject[] Blasts()
		{
			return Pool("ParticleExplosion").Where(o => o.GetComponent<ParticleExplosion>() != null).ToArray();
		}

		// ---- Issue 4: missiles and torpedoes ----

		/// <summary>A torpedo dropped above the water dives in, runs on under water to the destroyer's hull and its blast holes
		/// the ship; a missile flies on and its blast damages the deck gun once, its trail put out.</summary>
		[Fact]
		public void TorpedoRunsUnderWaterIntoDestroyerAndMissileBlastHitsItsGun()
		{
			StartLevel("Level004");
			Destroyer ship = Play.Get<Destroyer>("destroyer");
			Transform owner = Play.Obj("Player").transform;
			Manager.firePayLoad(3, new Vector3(-59f, -1.5f, 0f), 1, Vector3.zero, owner);
			weapons torpedo = Pool("weaponTorpedo").Single(o => o.activeSelf).GetComponent<weapons>();
			Assert.True(torpedo.active);
			Play.Wait(1.5f);
			Assert.True(torpedo.gameObject.activeSelf);
			Assert.True(torpedo.transform.position.y < -2.7f);
			Assert.Equal(1000f, ship.unitHealth);
			Assert.Contains(Pool("ParticlesSmallSplash"), o => o.activeSelf);
			Assert.True(Play.Until(() => !torpedo.gameObject.activeSelf, 4f));
			Play.Wait(0.2f);
			Assert.InRange(ship.unitHealth, 1f, 500f);
			Building gun = Play.Get<Building>("deckGun");
			float gunHealth = gun.unitHealth;
			Manager.firePayLoad(2, new Vector3(-58f, -0.5f, 0f), 1, new Vector3(0f, 0f, 90f), owner);
			weapons missile = Pool("weaponMissile").Single(o => o.activeSelf).GetComponent<weapons>();
			Assert.True(missile.active);
			Assert.True(Play.Until(() => gun.unitHealth < gunHealth, 1.5f));
			Assert.False(missile.transform.Find("mesh/ParticlesMissileTrail").gameObject.activeSelf);
			// Gone off, it stays where it hit and goes off no more until it is back in the pool.
			gunHealth = gun.unitHealth;
			Vector3 hit = missile.transform.position;
			Play.Wait(0.5f);
			Assert.Equal(gunHealth, gun.unitHealth);
			Assert.Equal(hit, missile.transform.position);
			Assert.True(Play.Until(() => !missile.gameObject.activeSelf, 2f));
			Play.NoErrors();
		}

		/// <summary>A bomb, a missile and a torpedo that meet the zeppelin each go off on it alone, the torpedo shooting it down;
		/// no blast follows at the world's origin.</summary>
		[Fact]
		public void PayloadThatMeetsTheZeppelinGoesOffOnItAlone()
		{
			StartLevel("Level002");
			zeppelin z = Engine.Objects().Select(o => o.GetComponent<zeppelin>()).First(c => c != null);
			foreach (int type in new[] { 1, 2, 3 })
			{
				Manager.firePayLoad(type, z.transform.position + Vector3.up * 0.5f, 1, new Vector3(0f, 0f, 90f), Play.Obj("Player").transform);
				Engine.Step();
				Assert.DoesNotContain(Pool(new[] { "", "weaponBomb", "weaponMissile", "weaponTorpedo" }[type]), o => o.activeSelf);
				Assert.DoesNotContain(Blasts(), o => o.activeSelf);
			}
			Assert.Equal(150, GlobalData.playerScore);
			Play.NoErrors();
		}

		/// <summary>A gun with three states on Level004's destroyer (under Level001's mission, which the score does not end) goes
		/// through them all as the ship sinks: it scores as a bunker and burns, and its fire goes out under water.</summary>
		[Fact]
		public void ThreeStateGunSunkWithItsShipIsDestroyedOnTheWayDown()
		{
			Play.StartLevel("Level004", "Level001");
			Play.Wait(0.5f);
			GameObject ship = Play.Obj("destroyer");
			Building gun = Play.Get<Building>("deckGun");
			GameObject wreck = new GameObject("state3");
			wreck.AddComponent<MeshRenderer>().enabled = false;
			wreck.transform.parent = gun.transform;
			gun.numberOfStates = 3;
			Manager.CreateExplosion(ship.transform.position, 500f, 1f, "torpedo");
			Manager.CreateExplosion(ship.transform.position + Vector3.right, 500f, 1f, "torpedo");
			Assert.True(Play.Until(() => gun.transform.position.y < -3f, 60f));
			Engine.Step();
			Assert.True(wreck.GetComponent<Renderer>().enabled);
			Assert.Equal(1100, GlobalData.playerScore);
			Assert.Equal(0f, Manager.getLastFireSmokeParticleSystem().GetComponent<ParticleSystem>().emissionRate);
			Play.NoErrors();
		}

		// ---- Guns ----

		/// <summary>Held fire shoots a burst from the gun: each bullet that meets an enemy plane takes 10 from it once; held
		/// on in a dive, a bullet that meets the sea splashes.</summary>
		[Fact]
		public void HeldFireShootsEnemyPlaneOncePerBulletAndSplashesTheSea()
		{
			StartLevel("Level006");
			UserInput plane = Play.TakeOff();
			Play.Wait(3f);
			GameObject enemy = (GameObject)Object.Instantiate(Resources.Load("Objects/fokkerdr7"));
			enemy.GetComponent<zero>().enabled = false;
			enemy.transform.eulerAngles = new Vector3(0f, 0f, 90f);
			enemy.transform.position = plane.transform.position + plane.transform.up * 3f;
			Vector3 gun = plane.transform.Find("body/gunpos").position;
			Input.SetMouse(FireX, FireY, true);
			Engine.Step();
			GameObject first = Pool("weaponBullet").Single(o => o.activeSelf);
			Assert.True((first.transform.position - gun).magnitude < 0.3f);
			Assert.Equal(3, Shots(0.7f).Count);
			Play.Wait(0.3f);
			Assert.Equal(60f, enemy.GetComponent<zero>().unitHealth);
			Assert.DoesNotContain(Pool("ParticlesTinySplash"), o => o.activeSelf);
			Input.SetTouches(new Vector2(100f, 330f));
			Assert.True(Play.Until(() => Pool("ParticlesTinySplash").Any(o => o.activeSelf), 8f));
			Assert.InRange(Pool("ParticlesTinySplash").Single(o => o.activeSelf).transform.position.y, -3f, -2.5f);
			Input.SetTouches();
			Play.NoErrors();
		}

		/// <summary>The gun fires only in the air and outside a forced turn, re-arming every 0.15 s for four shots, then
		/// pausing until 0.8 s have passed since the last.</summary>
		[Fact]
		public void GunFiresBurstsOfFourOnlyInFlightOutsideForcedTurns()
		{
			StartLevel("Level006");
			UserInput plane = Play.Get<UserInput>("Player");
			Input.SetMouse(FireX, FireY, true);
			Assert.Empty(Shots(1f));
			Input.SetMouse(FireX, FireY, false);
			Play.TakeOff();
			Input.SetMouse(FireX, FireY, true);
			float[] t = Shots(2.5f).ToArray();
			Assert.Equal(8, t.Length);
			for (int i = 1; i < 8; i++)
			{
				Assert.InRange(t[i] - t[i - 1], i == 4 ? 0.8f : 0.15f, i == 4 ? 0.9f : 0.2f);
			}
			// Braking with the stick (a finger) below the least air speed forces a turn: the gun stays silent in it.
			Input.SetTouches(new Vector2(400f, 213f));
			Assert.True(Play.Until(() => plane.forced_turn != 0, 2f));
			Input.SetTouches();
			Assert.Empty(Shots(0.8f, () => plane.forced_turn != 0));
			Assert.NotEmpty(Shots(2f));
			Play.NoErrors();
		}

		// ---- Payload ----

		/// <summary>Held, the payload area drops the twelve bombs one at a time, at least 0.15 s apart, the six pylon models
		/// hiding as the counter falls under six; bombs that meet the sea splash.</summary>
		[Fact]
		public void PayloadAreaDropsTwelveBombsHidingPylonsAndTheyMeetTheSea()
		{
			StartLevel("Level006");
			UserInput plane = Play.TakeOff();
			Renderer[] pylons = Enumerable.Range(1, 6).Select(i => plane.transform.Find("body/plane/bomb" + i).GetComponent<Renderer>()).ToArray();
			Input.SetMouse(BombX, BombY, true);
			var drops = new List<float>();
			for (int i = 0; i < 180; i++)
			{
				int before = plane.weaponCounter;
				Engine.Step();
				if (plane.weaponCounter != before)
				{
					drops.Add(Time.time);
					Assert.Equal(before - 1, plane.weaponCounter);
					Assert.Contains(Play.Draws("Label"), d => d.Text == plane.weaponCounter.ToString());
					for (int p = 0; p < 6; p++)
					{
						Assert.Equal(p < plane.weaponCounter, pylons[p].enabled);
					}
				}
			}
			Input.SetMouse(BombX, BombY, false);
			Assert.Equal(12, drops.Count);
			Assert.Equal(0, plane.weaponCounter);
			for (int i = 1; i < 12; i++)
			{
				Assert.True(drops[i] - drops[i - 1] >= 0.15f);
			}
			Assert.True(Play.Until(() => Pool("ParticlesSmallSplash").Count(o => o.activeSelf) >= 3, 5f));
			Play.NoErrors();
		}

		/// <summary>Drops a bomb as a bomber does and returns where its blast went off.</summary>
		static Vector3 Bomb(float x, float y)
		{
			Manager.firePayLoad(1, new Vector3(x, y, 0f), 1, new Vector3(0f, 0f, 90f), Play.Obj("Player").transform);
			GameObject blast = null;
			Assert.True(Play.Until(() => (blast = Blasts().FirstOrDefault(o => o.activeSelf)) != null, 3f));
			Vector3 at = blast.transform.position;
			Assert.True(Play.Until(() => !blast.activeSelf, 1.5f));
			return at;
		}

		/// <summary>A bomb that meets a runway piece, the island or a building goes off; its blast takes from the first unit it
		/// reaches 100 less the squared distance, plus the bomb's 25, and is spent.</summary>
		[Fact]
		public void BombBlastDamagesRunwayAndBuildingsByDistance()
		{
			StartLevel("Level003");
			Runway[] pieces = Enumerable.Range(1, 3).Select(i => Play.Get<Runway>("Runway" + i)).ToArray();
			Bomb(pieces[0].transform.position.x, 0f);
			Assert.Equal(new[] { 0f, 25f, 25f }, pieces.Select(p => p.unitHealth));
			Assert.True(pieces[0].transform.Find("state2").GetComponent<Renderer>().enabled);
			Building bunker = Play.Get<Building>("bunkerA");
			Vector3 bunkerAt = bunker.transform.position;
			Vector3 beside = Bomb(bunkerAt.x - 1.5f, 0f);
			Assert.Equal(200f - (125f - (beside - bunkerAt).sqrMagnitude), bunker.unitHealth, 3);
			Assert.True(bunker.hasGun);
			Bomb(bunkerAt.x, 0f);
			Assert.Equal(0f, bunker.unitHealth);
			Assert.True(bunker.transform.Find("state2").GetComponent<Renderer>().enabled);
			Assert.False(bunker.hasGun);
			Assert.Equal(100, GlobalData.playerScore);
			Play.NoErrors();
		}

		// ---- Being hit ----

		/// <summary>An enemy gun fires a bullet (type 0) or a flak shell (type 4) from just ahead of the plane at it, as the
		/// guns do, and runs until the shot is gone.</summary>
		static void ShootAt(UserInput plane, int type)
		{
			Vector3 from = plane.transform.position + plane.transform.up * 2f;
			Transform gun = Play.Obj("house1").transform;
			if (type == 0)
			{
				Manager.shootBullet(from, gun, 0, plane.transform.position);
			}
			else
			{
				Manager.shootFlak(from, gun, 0, plane.transform.position, 1f);
			}
			GameObject shot = Pool(type == 0 ? "weaponBullet" : "weaponFlak").Single(o => o.activeSelf);
			Assert.True(Play.Until(() => !shot.activeSelf, 1f));
		}

		/// <summary>Each enemy bullet (10) and flak shell (15) that meets the plane takes its damage once; white smoke, then
		/// fire, then black smoke grow by 20-point bands, and the health bar shrinks and changes colour with it.</summary>
		[Fact]
		public void EnemyBulletsAndFlakDamageOnceEachSmokeGrowsByBandsAndBarFollows()
		{
			StartLevel("Level006");
			UserInput plane = Play.TakeOff();
			Play.Wait(3f);
			ParticleSystem white = plane.transform.Find("body/ParticlesPlayerWhiteSmoke").GetComponent<ParticleSystem>();
			ParticleSystem black = plane.transform.Find("body/ParticlesPlayerBlackSmoke").GetComponent<ParticleSystem>();
			ParticleSystem fire = plane.transform.Find("body/ParticlesPlayerFire").GetComponent<ParticleSystem>();
			// shot type, health after, white, black, fire, bar colour
			var steps = new (int, float, float, float, float, string)[]
			{
				(0, 90f, 0f, 0f, 0f, "stateGreen"),
				(4, 75f, 10f, 0f, 0f, "stateGreen"),
				(0, 65f, 10f, 0f, 0f, "stateYellow"),
				(4, 50f, 20f, 0f, 10f, "stateYellow"),
				(4, 35f, 0f, 15f, 10f, "stateAmber"),
				(0, 25f, 0f, 15f, 10f, "stateAmber"),
				(0, 15f, 0f, 20f, 20f, "stateRed"),
			};
			foreach ((int type, float health, float w, float b, float f, string colour) in steps)
			{
				ShootAt(plane, type);
				Engine.Step();
				Assert.Equal(health, GlobalData.playerHealth, 3);
				Assert.Equal((w, b, f), (white.emissionRate, black.emissionRate, fire.emissionRate));
				GuiDraw bar = Play.Draws("DrawTexture").First(d => d.Texture.StartsWith("state") && d.Texture != "stateOverlay");
				Assert.Equal(colour, bar.Texture);
				Assert.Equal(320f * health / 100f, bar.Rect.width, 2);
			}
			Play.NoErrors();
		}

		// ---- Crashing and lives ----

		static bool[] Parked()
		{
			Transform carrier = Play.Obj("Carrier").transform;
			return "ABCD".Select(c => carrier.Find("sopwithParked" + c).gameObject.activeSelf).ToArray();
		}

		/// <summary>Shot to no health, the plane rolls and spins down into the sea and splashes; 5 s later a life is taken,
		/// one parked plane fewer shows and the plane is back on the deck, mended. Shot down again flying toward +x, it dives
		/// in just the same way.</summary>
		[Fact]
		public void ShotDownPlaneRollsIntoSeaThenLosesALifeAndIsBackOnDeck()
		{
			StartLevel("Level006");
			UserInput plane = Play.TakeOff();
			Vector3 start = new Vector3(183f, -1.875f, 0f);
			Play.Wait(3f);
			Assert.Equal(new[] { true, true, false, false }, Parked());
			while (GlobalData.playerHealth > 0f)
			{
				ShootAt(plane, 0);
			}
			Transform model = plane.transform.Find("body/plane");
			Quaternion spin = model.rotation;
			float height = plane.transform.position.y;
			Play.Wait(1f);
			Assert.NotEqual(spin, model.rotation);
			Assert.True(plane.transform.position.y < height);
			Assert.True(Play.Until(() => plane.sinkPlane, 30f));
			float splash = Time.time;
			Assert.Contains(Pool("ParticlesBigSplash"), o => o.activeSelf);
			Play.Wait(0.1f);
			Assert.Contains(Pool("ParticlesSmallSplash"), o => o.activeSelf);
			Assert.True(Play.Until(() => GlobalData.playerLives == 2, 5.5f));
			Assert.InRange(Time.time - splash, 4.9f, 5.2f);
			Play.Wait(0.1f);
			Assert.Equal(new[] { true, false, false, false }, Parked());
			Assert.True(plane.playerLanded);
			Assert.False(plane.sinkPlane);
			Assert.Equal(start.x, plane.transform.position.x, 1);
			Assert.Equal(100f, GlobalData.playerHealth);
			Assert.False(GlobalData.gameOver);
			Play.TakeOff();
			// A held pull loops it round onto the other heading.
			Play.Hold(100f, Screen.height - 100f, 2.6f);
			Assert.True(Play.Until(() => plane.player_direction == -1, 5f));
			while (GlobalData.playerHealth > 0f)
			{
				ShootAt(plane, 0);
			}
			height = plane.transform.position.y;
			Assert.True(Play.Until(() => plane.transform.eulerAngles.z >= 120f, 4f));
			Assert.True(plane.transform.position.y < height);
			Assert.True(Play.Until(() => GlobalData.playerLives == 1, 40f));
			Play.NoErrors();
		}

		/// <summary>Flown into the land, the plane explodes; on its last life, 5 s later the game is over (Restart and Quit,
		/// time stopped) and the score is saved without stars.</summary>
		[Fact]
		public void LastLifeCrashOnLandExplodesEndsGameAndSavesScoreWithoutStars()
		{
			StartLevel("Level006");
			UserInput plane = Play.TakeOff();
			GlobalData.playerLives = 1;
			GlobalData.playerScore = 400;
			// Over the city ground (x 107-137), the stick pushes the nose down to a 25-degree dive.
			Assert.True(Play.Until(() => plane.transform.position.x < 150f, 40f));
			Input.SetMouse(100f, 330f, true);
			Assert.True(Play.Until(() => plane.transform.eulerAngles.z > 115f, 2f));
			Input.SetMouse(100f, 330f, false);
			Assert.True(Play.Until(() => plane.crashPlane, 20f));
			Assert.InRange(plane.transform.position.x, 107f, 137f);
			Engine.Step();
			Assert.Contains(Pool("ParticleExplosion"), o => o.activeSelf && o.GetComponent<ParticleDetails>() != null);
			Assert.Contains(Pool("ExplosionLight"), o => o.activeSelf);
			Assert.False(plane.sinkPlane);
			Play.Wait(4.7f);
			Assert.False(GlobalData.gameOver);
			Assert.True(Play.Until(() => GlobalData.gameOver, 0.5f));
			Play.Wait(0.1f);
			Assert.Equal(0f, Time.timeScale);
			Assert.True(Play.Shows("Restart"));
			Assert.True(Play.Shows("Quit"));
			PlayerPrefs.Reload();
			Assert.Equal(400 - GlobalData.penaltyScore, PlayerPrefs.GetInt("Level006Score"));
			Assert.Equal(-1, PlayerPrefs.GetInt("Level006Stars", -1));
			Play.NoErrors();
		}

		// ---- Extra life ----

		/// <summary>Shooting down the baron (1000 points at once) gives a life and shows a third parked plane; small awards give
		/// one when they add up to the next thousand, and lives stop at five with all four parked planes shown.</summary>
		[Fact]
		public void ThousandPointAwardAddsLifeAndParkedPlaneUpToFive()
		{
			StartLevel("Level004");
			Assert.True(Play.Until(() => Play.Obj("baron") != null, 11f));
			zero baron = Play.Get<zero>("baron");
			baron.generateDamage(1000f, 42f, Play.Obj("Player").transform);
			Assert.Equal(1000, GlobalData.playerScore);
			Assert.Equal(4, GlobalData.playerLives);
			Assert.Equal(new[] { true, true, true, false }, Parked());
			for (int i = 0; i < 9; i++)
			{
				GlobalData.processScore(100, "fighter");
			}
			Assert.Equal(4, GlobalData.playerLives);
			GlobalData.processScore(100, "fighter");
			Assert.Equal(5, GlobalData.playerLives);
			Assert.Equal(new[] { true, true, true, true }, Parked());
			GlobalData.processScore(2000, "carrier");
			GlobalData.processScore(1000, "destroyer");
			Assert.Equal(5, GlobalData.playerLives);
			Assert.Equal(new[] { true, true, true, true }, Parked());
			Play.NoErrors();
		}

		// ---- Kill zone ----

		/// <summary>The ball rolls into the kill zone: the player's life ends at once, what clings to it goes, time stops and
		/// Restart and Quit are offered. (The ball has no UserInput, so the zone's inherited GlobalData.Update throws each
		/// frame at GlobalData.cs processPlayerHealth, a known fault of the game code in that scene.)</summary>
		[Fact]
		public void KillZoneEndsPlayersLifeAtOnceAndOffersRestartOrQuit()
		{
			GlobalData.playerHealth = 100f;
			GlobalData.gameOver = false;
			Play.Start("Ball");
			GameObject ball = Play.Obj("Player");
			Play.Wait(1f);
			Assert.True(GlobalData.playerIsAlive);
			Assert.False(Play.Shows("Restart"));
			Assert.True(Play.Until(() => !GlobalData.playerIsAlive, 10f));
			Assert.InRange(ball.transform.position.x, 5f, 6.5f);
			Engine.Step();
			Assert.False(ball.activeSelf);
			Assert.False(ball.GetComponent<Renderer>().enabled);
			Assert.Equal(0f, Time.timeScale);
			Assert.True(Play.Shows("Restart"));
			Assert.True(Play.Shows("Quit"));
			Assert.All(Play.Errors, e => Assert.Contains("GlobalData.processPlayerHealth", e));
		}

		// ---- Pools ----

		static int[] SlotsAt(GameObject[] pool, float y, int calls)
		{
			return Enumerable.Range(0, calls).Select(k => System.Array.FindIndex(pool, o => o.activeSelf && Mathf.Approximately(o.transform.position.x, k * 10f) && Mathf.Approximately(o.transform.position.y, y))).ToArray();
		}

		/// <summary>Each request takes the next slot of its ring (explosions and lights from slot 2, bullets from slot 1),
		/// overwriting a slot still in use; the blast grows and is back in the pool after 1 s, the light brightens then
		/// fades out in 2 s, the particle systems stop emitting after their life and hide after three lives.</summary>
		[Fact]
		public void PoolsHandOutRingSlotsAndEffectsGrowOrFadeBackIntoThePool()
		{
			StartLevel("Level006");
			GameObject[] blasts = Blasts(), lights = Pool("ExplosionLight"), bullets = Pool("weaponBullet");
			GameObject[] bursts = Pool("ParticleExplosion").Where(o => o.GetComponent<ParticleDetails>() != null).ToArray();
			for (int k = 0; k < 6; k++)
			{
				Manager.CreateExplosion(new Vector3(k * 10f, 30f, 0f), 0f, 1f, "bomb");
			}
			Assert.Equal(new[] { -1, 3, 4, 0, 1, 2 }, SlotsAt(blasts, 30f, 6));
			Assert.Equal(new[] { -1, 3, 4, 0, 1, 2 }, SlotsAt(lights, 30.3f, 6));
			Assert.Equal(new[] { -1, 3, 4, 0, 1, 2 }, SlotsAt(bursts, 30f, 6));
			Transform blast = blasts[2].transform;
			Light light = lights[2].GetComponent<Light>();
			ParticleDetails burst = bursts[2].GetComponent<ParticleDetails>();
			float scale = blast.localScale.x;
			Engine.Step();
			Assert.Equal(scale + 0.025f, blast.localScale.x, 4);
			Assert.Equal(1.1f, light.intensity, 4);
			Assert.Equal(10f, burst.GetComponent<ParticleSystem>().emissionRate);
			Play.Wait(1f);
			Assert.False(blast.gameObject.activeSelf);
			Assert.Equal(Vector3.zero, blast.localScale);
			Assert.Equal(0f, burst.GetComponent<ParticleSystem>().emissionRate);
			float bright = light.intensity;
			Engine.Step();
			Assert.Equal(bright * 0.75f, light.intensity, 2);
			Play.Wait(1f);
			Assert.False(light.gameObject.activeSelf);
			Assert.Equal(0f, light.intensity);
			Assert.False(burst.gameObject.activeSelf);
			Transform owner = Play.Obj("Player").transform;
			for (int k = 0; k < 51; k++)
			{
				Manager.shootBullet(new Vector3(k * 10f, 40f, 0f), owner, 1, new Vector3(0f, 0f, 90f));
				if (k == 0)
				{
					Assert.Equal(1, System.Array.FindIndex(bullets, o => o.activeSelf));
				}
			}
			Assert.Equal(new Vector3(500f, 40f, 0f), bullets[1].transform.position);
			Manager.CreateBlackSmokeParticleSystem(new Vector3(5f, 30f, 0f));
			GameObject smoke = Manager.getLastBlackSmokeParticleSystem();
			Assert.True(smoke.activeSelf);
			Assert.Equal(new Vector3(5f, 30f, 0f), smoke.transform.position);
			Assert.InRange(smoke.GetComponent<ParticleDetails>().ParticleLife, 8f, 11f);
			Play.NoErrors();
		}
	}
}

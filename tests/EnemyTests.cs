using System.Linq;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class EnemyTests : System.IDisposable
	{
		/// <summary>Several tests end the game; the next test, whoever's, starts with a running one.</summary>
		public void Dispose()
		{
			GlobalData.gameOver = false;
			GlobalData.levelComplete = false;
			GlobalData.playerIsAlive = true;
			GlobalData.playerLives = 3;
			GlobalData.playerHealth = 100f;
			Time.timeScale = 1f;
		}

		/// <summary>A fresh scene run with the named level's own logic and spawner row, a whole player and a running game.</summary>
		static void StartLevel(string scene, string level = null)
		{
			Play.StartLevel(scene, level);
			Play.Wait(0.5f);
		}

		/// <summary>The spawner's pooled planes made from one prefab.</summary>
		static zero[] Pool(string prefab)
		{
			return Engine.Objects().Where(o => o.name == prefab + "(Clone)").Select(o => o.GetComponent<zero>()).ToArray();
		}

		/// <summary>Waits for the first pooled plane of this prefab to be sent up.</summary>
		static zero Spawned(string prefab, float seconds)
		{
			zero z = Pool(prefab)[0];
			Assert.True(Play.Until(() => z.gameObject.activeInHierarchy, seconds));
			return z;
		}

		/// <summary>Runs frames, calling back after each frame and with each pooled bullet or flak shell fired in it (a shot gives it a
		/// new uniqueId).</summary>
		static void Shots(float seconds, System.Action<weapons> fired, System.Action frame = null)
		{
			weapons[] pool = Engine.Objects().Where(o => o.name == "weaponBullet(Clone)" || o.name == "weaponFlak(Clone)").Select(o => o.GetComponent<weapons>()).ToArray();
			float[] ids = pool.Select(w => w.uniqueId).ToArray();
			for (int i = 0; i < seconds * 60; i++)
			{
				Engine.Step();
				for (int j = 0; j < pool.Length; j++)
				{
					if (pool[j].uniqueId != ids[j])
					{
						ids[j] = pool[j].uniqueId;
						fired(pool[j]);
					}
				}
				frame?.Invoke();
			}
		}

		// ---- Issue 6: a fighter wrecked on the carrier ----

		/// <summary>A fighter that crashes low on the carrier's hull slides along it and, leaving past the end below y -3,
		/// turns from crashing to sinking with the speed it had. The sea's trigger is off here: meeting the sea sinks a
		/// plane by itself (liquid.cs:43-50), so only with it off does the carrier's own exit rule decide.</summary>
		[Fact]
		public void FighterSlidingOffTheCarrierEndBelowTheDeckSinksWithItsSpeed()
		{
			StartLevel("Level000");
			Play.Get<Collider>("Water").enabled = false;
			zero z = Spawned("fokkerdr7", 6f);
			z.zero_direction = -1;
			z.transform.eulerAngles = new Vector3(0f, 180f, 90f);
			z.transform.position = new Vector3(25.5f, -3.05f, 0f);
			Play.Wait(0.1f);
			Assert.True(z.crashPlane);
			Assert.True(Play.Until(() => z.sinkPlane, 3f));
			Assert.False(z.crashPlane);
			Assert.True(z.transform.position.x > Play.Obj("Carrier/end").transform.position.x);
			Assert.True(z.speed.x > 0.5f);
			Assert.Equal(z.speed, z.waterHitSpeed);
			float x = z.transform.position.x, y = z.transform.position.y;
			Play.Wait(1f);
			Assert.Equal(z.waterHitSpeed.x / 5f, z.speed.x, 3);
			Assert.True(z.transform.position.x > x && z.transform.position.y < y);
			Play.NoErrors();
		}

		// ---- 1. The spawner ----

		/// <summary>Level003's row (fighters every 3 s, pools of one fighter and one bomber): a fighter comes up 20 to the side of
		/// the player at the markers' height with its map icon shown; its slot stays busy while the plane falls and sinks,
		/// and is reused only once the plane is gone; the bomber comes at 30 s from beside a marker, for the last standing target.
		/// Each plane takes the level's mountain setting (off here).</summary>
		[Fact]
		public void SpawnerSendsTheLevelRowAndReusesASlotOnlyOnceItsPlaneIsGone()
		{
			StartLevel("Level003");
			Transform player = GlobalData.playerObject.transform;
			Assert.Single(Pool("fokkerdr7"));
			Assert.Single(Pool("gotha"));
			zero f = Spawned("fokkerdr7", 3f);
			Assert.InRange(Time.time, 3f, 3.2f);
			Assert.Equal(20f, Mathf.Abs(f.transform.position.x - player.position.x), 0);
			Assert.Equal(4f, f.transform.position.y, 0);
			Assert.True(f.GetComponent<MapObject>().MapIconObject.GetComponent<Renderer>().enabled);
			Assert.False(f.levelHasMountains);
			f.generateDamage(100f, 1f, player);
			Assert.True(Play.Until(() => f.sinkPlane, 15f));
			Assert.True(Play.Until(() => !f.gameObject.activeInHierarchy, 15f));
			Assert.True(f.unitHealth <= 0f);
			Assert.True(Play.Until(() => f.gameObject.activeInHierarchy, 3.1f));
			Assert.Equal(100f, f.unitHealth);
			Assert.False(f.sinkPlane);
			Assert.Equal(20f, Mathf.Abs(f.transform.position.x - player.position.x), 0);
			zero b = Spawned("gotha", 31f - Time.time);
			Assert.InRange(Time.time, 30f, 30.2f);
			float bx = b.transform.position.x;
			Assert.True(Mathf.Abs(bx + 205f) < 0.5f || Mathf.Abs(bx - 85f) < 0.5f, "bomber at " + bx);
			Assert.Equal(4f, b.transform.position.y, 0);
			Assert.Equal("bomber", b.type);
			Assert.Equal("Runway6", b.bombingTarget.name);
			Assert.False(b.levelHasMountains);
			Play.NoErrors();
		}

		// ---- 2. Fighters and the baron ----

		/// <summary>In Level000 the fighter passes over the parked plane and, slowed to its least speed, turns round to chase it; once
		/// the plane flies off, it turns after it and fires only while the plane is in its sight, hitting it.</summary>
		[Fact]
		public void FighterChasesThePlayerTurnsRoundAndFiresWhenItIsInSight()
		{
			StartLevel("Level000");
			UserInput plane = Play.Get<UserInput>("Player");
			zero f = Spawned("fokkerdr7", 6f);
			int turns = 0, shots = 0, turning = 0;
			System.Action<weapons> fired = w =>
			{
				if (w.owner == f.transform)
				{
					shots++;
					Assert.True(f.targetInSight);
				}
			};
			System.Action frame = () =>
			{
				// A turn starts from a standstill, towards the side the plane is on: turn 1 ends heading -x, turn 2 heading +x.
				if (f.forced_turn != turning && f.forced_turn != 0)
				{
					turns++;
					Assert.Equal(0f, f.speed.x);
					Assert.Equal(f.forced_turn == 1 ? -1f : 1f, Mathf.Sign(plane.transform.position.x - f.transform.position.x));
				}
				turning = f.forced_turn;
			};
			Shots(12f, fired, frame);
			Assert.Equal(1, turns);
			Assert.Equal(0, shots);
			Input.SetMouse(150f, 150f, true);
			for (int i = 0; i < 100 && plane.playerLanded; i++)
			{
				Shots(0.1f, fired, frame);
			}
			Shots(1f, fired, frame);
			Input.SetMouse(150f, 150f, false);
			Shots(25f, fired, frame);
			Assert.False(plane.playerLanded);
			Assert.True(shots > 0 && turns > 1, shots + " shots, " + turns + " turns");
			Assert.True(GlobalData.playerHealth < 100f);
			Play.NoErrors();
		}

		static float[] Smoke(zero z)
		{
			return new[] { "ParticlesPlayerWhiteSmoke", "ParticlesPlayerBlackSmoke", "ParticlesPlayerFire" }
				.Select(n => z.transform.Find("body/" + n).GetComponent<ParticleSystem>().emissionRate).ToArray();
		}

		/// <summary>Hits from the player's guns turn the fighter's white smoke, fire and black smoke on by band of health left; below 40
		/// it breaks off, flying level in the band y 1-3 without turning, and once 10 past the markers it is taken away.</summary>
		[Fact]
		public void FighterSmokesByDamageBreaksOffBelow40AndIsTakenAwayPastTheMarkers()
		{
			StartLevel("Level000");
			Transform player = GlobalData.playerObject.transform;
			zero f = Spawned("fokkerdr7", 6f);
			Assert.True(Play.Until(() => f.zero_direction == -1 && f.forced_turn == 0, 15f));
			f.generateDamage(25f, 1f, player);
			Assert.Equal(new[] { 10f, 0f, 0f }, Smoke(f));
			f.generateDamage(20f, 2f, player);
			Assert.Equal(new[] { 20f, 0f, 10f }, Smoke(f));
			f.generateDamage(20f, 2f, player);
			Assert.Equal(55f, f.unitHealth);
			f.generateDamage(20f, 3f, player);
			Assert.Equal(new[] { 0f, 15f, 10f }, Smoke(f));
			float right = Play.Obj("zeroStartPosRight").transform.position.x;
			while (f.gameObject.activeInHierarchy && Time.time < 80f)
			{
				Engine.Step();
				Assert.Equal(0, f.forced_turn);
				Assert.Equal(-1, f.zero_direction);
				if (Time.time > 25f)
				{
					Assert.InRange(f.transform.position.y, 0.9f, 3.1f);
				}
			}
			Assert.False(f.gameObject.activeInHierarchy);
			Assert.True(f.transform.position.x > right + 10f);
			Assert.False(f.GetComponent<MapObject>().MapIconObject.GetComponent<Renderer>().enabled);
			Play.NoErrors();
		}

		/// <summary>Shot down, each plane scores once for its kind and counts once off its level's total, however often it is hit after:
		/// a fighter 100 (burning hard under a fifth of its health), a bomber 200; the baron 1000, also once he has sunk and gone.</summary>
		[Fact]
		public void ShotDownPlanesScoreOnceByKind()
		{
			StartLevel("Level003");
			Transform player = GlobalData.playerObject.transform;
			EnemyAi ai = Play.Get<EnemyAi>("LevelGameData");
			zero f = Spawned("fokkerdr7", 3.5f);
			f.generateDamage(85f, 1f, player);
			Assert.Equal(new[] { 0f, 20f, 20f }, Smoke(f));
			Assert.Equal(0, GlobalData.playerScore);
			f.generateDamage(20f, 2f, player);
			f.generateDamage(20f, 3f, player);
			Assert.Equal(100, GlobalData.playerScore);
			Assert.Equal(98, ai.levelTotalFighterArray[3]);
			Play.Wait(0.1f);
			Assert.False(f.transform.Find("body/Target").gameObject.activeSelf);
			zero b = Spawned("gotha", 30f);
			b.generateDamage(200f, 4f, player);
			b.generateDamage(200f, 5f, player);
			Assert.Equal(300, GlobalData.playerScore);
			Assert.Equal(98, ai.levelTotalBomberArray[3]);

			StartLevel("Level004");
			Play.TakeOff();
			zero baron = Play.Get<MissionControl>("LevelGameData").levelGroup.GetComponent<zero>();
			Assert.True(Play.Until(() => baron.gameObject.activeInHierarchy, 10f));
			baron.generateDamage(1000f, 6f, GlobalData.playerObject.transform);
			Assert.Equal(1000, GlobalData.playerScore);
			Assert.True(Play.Until(() => !baron, 40f));
			Assert.Equal(1000, GlobalData.playerScore);
			Play.NoErrors();
		}

		// ---- 3. Bombers and airships ----

		static Runway Piece(int i)
		{
			return Engine.Objects().First(o => o.name == "Runway" + i).GetComponent<Runway>();
		}

		/// <summary>Level003: with pieces 5 and 6 of our strip gone, the bomber takes piece 4, the last one standing, and drops its
		/// bombs once within 10 of it, low over the strip, breaking pieces.</summary>
		[Fact]
		public void BomberTakesTheLastStandingTargetAndBombsIt()
		{
			StartLevel("Level003");
			Piece(5).generateDamage(25f, 1f);
			Piece(6).generateDamage(25f, 2f);
			zero b = Spawned("gotha", 30f);
			Assert.Equal("Runway4", b.bombingTarget.name);
			Vector3 target = b.bombingTarget.transform.position;
			Assert.True(Play.Until(() => b.bombCounter < 10, 90f));
			Assert.True((b.transform.position - target).sqrMagnitude < 100f && b.transform.position.y < 0f);
			Assert.True(Play.Until(() => Enumerable.Range(1, 4).Any(i => Piece(i).unitHealth <= 0f), 10f));
			Play.NoErrors();
		}

		/// <summary>With every target down, the next bomber finds none: the game ends 5 s later with "All targets were Destroyed.".
		/// Level013 keeps Level003's spawner row by its last digit (EnemyAi.cs:174-175) but has no mission ending of its own, so the
		/// spawner's rule shows alone.</summary>
		[Fact]
		public void NoTargetLeftEndsTheGameFiveSecondsLater()
		{
			StartLevel("Level003", "Level013");
			for (int i = 1; i <= 6; i++)
			{
				Piece(i).generateDamage(25f, i);
			}
			zero b = Spawned("gotha", 30f);
			Assert.Null(b.bombingTarget);
			Assert.True(GlobalData.bombingTargetsDestroyed);
			Play.Wait(4.8f);
			Assert.False(GlobalData.gameOver);
			Assert.Equal("", GlobalData.gameOverText);
			Play.Wait(0.4f);
			Assert.True(GlobalData.gameOver);
			Assert.Equal("\nAll targets were Destroyed.", GlobalData.gameOverText);
			Assert.True(Play.Shows("Restart"));
			Play.NoErrors();
		}

		/// <summary>Level002: flying off towards the zeppelin cruising in for the carrier (put at the plane's height, 25 ahead), the
		/// plane draws its fire only within 5 of it; shot down, it scores 150 once, drifts down and blows up under y -3.</summary>
		[Fact]
		public void ZeppelinFiresAtThePlayerNearByAndScores150WhenShotDown()
		{
			StartLevel("Level002");
			UserInput plane = Play.TakeOff();
			zeppelin z = Engine.Objects().Select(o => o.GetComponent<zeppelin>()).First(c => c != null);
			z.transform.position = plane.transform.position + new Vector3(-25f, 0f, 0f);
			int shots = 0;
			Shots(15f, w =>
			{
				if (w.owner == z.transform)
				{
					shots++;
					Assert.True((plane.transform.position - z.transform.position).sqrMagnitude < 26f);
				}
			});
			Assert.True(shots > 0);
			z.generateDamage(60f, 1f);
			Assert.Equal(0, GlobalData.playerScore);
			z.generateDamage(60f, 2f);
			z.generateDamage(60f, 3f);
			Assert.Equal(150, GlobalData.playerScore);
			Assert.True(Play.Until(() => z.transform.position.y < -3f, 30f));
			Play.NoErrors();
		}

		// ---- 4. Island and buildings ----

		/// <summary>Level003's enemy island: a fighter that touches it is wrecked there; its gun bunkers fire at the plane only within
		/// 5 of it; a bunker blown up shows its wreck with fire and smoke and scores 100, and the island's map icon turns friendly
		/// only once the health of both is gone.</summary>
		[Fact]
		public void IslandWrecksPlanesAndTurnsFriendlyOnceItsBunkersAreDestroyed()
		{
			StartLevel("Level003");
			zero f = Spawned("fokkerdr7", 3.5f);
			f.transform.position = new Vector3(-110f, -2.3f, 0f);
			Engine.Step();
			Engine.Step();
			Assert.True(f.crashPlane);
			UserInput plane = Play.TakeOff();
			Play.Wait(3f);
			plane.transform.position = new Vector3(-100f, 1.5f, 0f);
			Building[] bunkers = { Play.Get<Building>("bunkerA"), Play.Get<Building>("bunkerB") };
			int shots = 0;
			Shots(8f, w =>
			{
				Building from = bunkers.FirstOrDefault(b => w.owner == b.transform);
				if (from != null)
				{
					shots++;
					Assert.True((plane.transform.position - from.transform.position).sqrMagnitude < 26f);
				}
			});
			Assert.True(shots > 0);
			Material icon = Play.Get<MapObject>("enemyIsland").MapIconObject.GetComponent<Renderer>().sharedMaterial;
			Assert.Equal("mapIcon_Island_enemy", icon.name);
			ParticleManager particles = Play.Get<ParticleManager>("LevelGameData");
			int score = GlobalData.playerScore;
			for (int i = 0; i < 2; i++)
			{
				Vector3 at = bunkers[i].transform.position;
				particles.CreateExplosion(at, 200f, 1f, "bomb");
				Play.Wait(0.1f);
				Assert.False(bunkers[i].transform.Find("state1").GetComponent<Renderer>().enabled);
				Assert.True(bunkers[i].transform.Find("state2").GetComponent<Renderer>().enabled);
				Assert.Equal(score + 100 * (i + 1), GlobalData.playerScore);
				Assert.Equal(at, particles.getLastFireSmokeParticleSystem().transform.position);
				Assert.Equal(at, particles.getLastBlackSmokeParticleSystem().transform.position);
				icon = Play.Get<MapObject>("enemyIsland").MapIconObject.GetComponent<Renderer>().sharedMaterial;
				Assert.Equal(i == 0 ? "mapIcon_Island_enemy" : "mapIcon_Island_friendly", icon.name);
			}
			Play.NoErrors();
		}

		// ---- 5. Runway and landing strip ----

		/// <summary>Level002's enemy strip: a bomb's blast on a piece shows its wreck, counts it off the strip once and scores 10; with
		/// all nine gone the strip is down. Level003's own strip counts its pieces off too, but allows no score; sunk under y -3,
		/// it takes its standing pieces down with it.</summary>
		[Fact]
		public void RunwayPiecesBreakCountOffTheStripAndScoreWhileItAllowsIt()
		{
			StartLevel("Level002");
			LandingStripController strip = Play.Get<LandingStripController>("landingStrip");
			Play.Get<ParticleManager>("LevelGameData").CreateExplosion(Piece(1).transform.position, 25f, 1f, "bomb");
			Play.Wait(0.1f);
			Assert.False(Piece(1).transform.Find("state1").GetComponent<Renderer>().enabled);
			Assert.True(Piece(1).transform.Find("state2").GetComponent<Renderer>().enabled);
			Assert.Equal(8, strip.runwaypieces);
			Assert.Equal(10, GlobalData.playerScore);
			Piece(1).generateDamage(25f, 2f);
			Assert.Equal(8, strip.runwaypieces);
			for (int i = 2; i <= 9; i++)
			{
				Assert.True(strip.landingStripState);
				Piece(i).generateDamage(25f, i + 1);
			}
			Assert.Equal(0, strip.runwaypieces);
			Assert.False(strip.landingStripState);
			Assert.Equal(90, GlobalData.playerScore);

			StartLevel("Level003");
			strip = Play.Get<LandingStripController>("landingStrip");
			Piece(1).generateDamage(25f, 1f);
			Assert.Equal(5, strip.runwaypieces);
			Assert.Equal(0, GlobalData.playerScore);
			strip.transform.position += Vector3.down * 2f;
			Play.Wait(0.1f);
			Assert.Equal(0, strip.runwaypieces);
			Assert.False(Piece(6).transform.Find("state1").GetComponent<Renderer>().enabled);
			Play.NoErrors();
		}

		// ---- 6. Ships ----

		/// <summary>Level004's destroyer (under Level001's mission, which the score does not end): a fighter that touches it is wrecked;
		/// torpedo blasts sink it, scoring 1000 once, and once under y -10 it is gone with its radar, its deck gun and its map icon.</summary>
		[Fact]
		public void DestroyerWrecksPlanesSinksScoresOnceAndGoesWithItsParts()
		{
			StartLevel("Level004", "Level001");
			GameObject ship = Play.Obj("destroyer");
			GameObject radar = Play.Obj("radar"), gun = Play.Obj("deckGun");
			GameObject icon = ship.GetComponent<MapObject>().MapIconObject;
			Assert.Null(radar.transform.parent);
			zero f = Spawned("fokkerdr7", 4.5f);
			f.transform.position = new Vector3(-70f, -2.1f, 0f);
			Engine.Step();
			Engine.Step();
			Assert.True(f.crashPlane);
			ParticleManager particles = Play.Get<ParticleManager>("LevelGameData");
			particles.CreateExplosion(ship.transform.position, 500f, 1f, "torpedo");
			Play.Wait(0.1f);
			Assert.Equal(0, GlobalData.playerScore);
			particles.CreateExplosion(ship.transform.position, 500f, 1f, "torpedo");
			particles.CreateExplosion(ship.transform.position + Vector3.right, 500f, 1f, "torpedo");
			Play.Wait(0.1f);
			Assert.Equal(1000, GlobalData.playerScore);
			Assert.Same(ship.transform, radar.transform.parent);
			Assert.True(Play.Until(() => !ship, 160f));
			// The deck gun, gone down with it, counts as a bunker destroyed.
			Assert.Equal(1100, GlobalData.playerScore);
			Assert.False(radar || gun || icon);
			Play.NoErrors();
		}

		/// <summary>A hit counts once however often its source repeats it; torpedo blasts that take the player's carrier below zero
		/// health cost 2000 once; it starts sinking, and 5 s later "Your Carrier was Destroyed." ends the game, offering Restart.</summary>
		[Fact]
		public void CarrierDestroyedCosts2000AndEndsTheGameFiveSecondsLater()
		{
			StartLevel("Level000");
			GameObject carrier = Play.Obj("Carrier");
			carrier.GetComponent<Carrier>().generateDamage(100f, 7f);
			carrier.GetComponent<Carrier>().generateDamage(100f, 7f);
			Assert.Equal(900f, carrier.GetComponent<Carrier>().unitHealth);
			ParticleManager particles = Play.Get<ParticleManager>("LevelGameData");
			particles.CreateExplosion(carrier.transform.position, 500f, 1f, "torpedo");
			Play.Wait(0.1f);
			particles.CreateExplosion(carrier.transform.position, 500f, 1f, "torpedo");
			Play.Wait(0.1f);
			Assert.Equal(-2000, GlobalData.playerScore);
			Assert.True(GlobalData.carrierDestroyed);
			float y = carrier.transform.position.y;
			Play.Wait(4.6f);
			Assert.True(carrier.transform.position.y < y);
			Assert.False(GlobalData.gameOver);
			Assert.Equal(-2000, GlobalData.playerScore);
			Play.Wait(0.4f);
			Assert.True(GlobalData.gameOver);
			Assert.Equal("\nYour Carrier was Destroyed.", GlobalData.gameOverText);
			Assert.True(Play.Shows("Restart"));
			Play.NoErrors();
		}

		// ---- 7. Flak, searchlight and balloon ----

		/// <summary>Level002: flying low over the enemy strip, the plane draws flak from the guns within 10 of it and from the barrage
		/// balloon within 5, each shell fused to burst 1 + d²/300 s out; the balloon's shadow lies on the ground under it, and shot
		/// down it scores 50 once, sinks and is gone with its shadow and map icon.</summary>
		[Fact]
		public void FlakGunsAndBalloonFireFusedFlakAtThePlaneInRangeAndTheBalloonScores50()
		{
			StartLevel("Level002");
			UserInput plane = Play.TakeOff();
			Play.Wait(3f);
			plane.transform.position = new Vector3(-120f, 1.5f, 0f);
			balloon b = Engine.Objects().Where(o => o.name == "balloon").Select(o => o.GetComponent<balloon>()).OrderBy(c => Mathf.Abs(c.transform.position.x + 133f)).First();
			int gunShots = 0, balloonShots = 0;
			Shots(8f, w =>
			{
				Assert.Equal("weaponFlak(Clone)", w.name);
				float d2 = (plane.transform.position - w.owner.position).sqrMagnitude;
				Assert.True(d2 < (w.owner == b.transform ? 25f : 100f), w.owner.name + " at " + d2);
				Assert.Equal(1f + d2 / 300f, w.flakLifeTimer, 2);
				if (w.owner == b.transform)
				{
					balloonShots++;
				}
				else
				{
					Assert.NotNull(w.owner.GetComponent<flakgun>());
					gunShots++;
				}
			});
			Assert.True(gunShots > 0 && balloonShots > 0, gunShots + " gun shots, " + balloonShots + " balloon shots");
			Transform shadow = b.balloonShadow;
			Assert.Equal(Play.Get<Collider>("enemyLand").bounds.max.y + 0.05f, shadow.position.y, 2);
			Assert.Equal(b.transform.position.x, shadow.position.x, 1);
			GameObject icon = b.GetComponent<MapObject>().MapIconObject;
			int score = GlobalData.playerScore;
			b.generateDamage(100f, 1f);
			Assert.Equal(score + 50, GlobalData.playerScore);
			b.generateDamage(100f, 2f);
			Assert.Equal(score + 50, GlobalData.playerScore);
			Assert.True(Play.Until(() => !b, 40f));
			Assert.False(shadow || icon);
			Play.NoErrors();
		}

		/// <summary>Level001's searchlight stands still while the plane is far off; with the plane in its band (12-22 away) it sweeps
		/// up past 110 degrees, then back under 70.</summary>
		[Fact]
		public void SearchlightSweepsBetweenItsPointsWhileThePlaneIsInItsBand()
		{
			StartLevel("Level001");
			UserInput plane = Play.TakeOff();
			Transform light = Play.Obj("searchLight").transform;
			Assert.Equal(90f, light.eulerAngles.z, 1);
			Play.Wait(3f);
			plane.transform.position = new Vector3(-135f, 10f, 0f);
			bool up = false, down = false;
			for (int i = 0; i < 12 * 60; i++)
			{
				Engine.Step();
				Assert.InRange((plane.transform.position - light.position).sqrMagnitude, 150f, 500f);
				up |= light.eulerAngles.z > 110f;
				down |= up && light.eulerAngles.z < 70f;
			}
			Assert.True(up && down);
			Play.NoErrors();
		}

		// ---- 8. The second enemy steering script ----

		/// <summary>Level000's recon plane (temp) flies on while the player is out of reach; put 6 ahead of the parked plane, within its
		/// attack reach, it slows under its least speed, turns round and heads back for the player, climbing from 0.1 towards its
		/// attack height of 0.5.</summary>
		[Fact]
		public void TempSteeredPlaneTurnsRoundToChaseThePlayer()
		{
			StartLevel("Level000");
			temp recon = Play.Get<temp>("reconPlane");
			Transform player = GlobalData.playerObject.transform;
			float x = recon.transform.position.x;
			Play.Wait(2f);
			Assert.Equal(1, recon.zero_direction);
			Assert.True(recon.transform.position.x < x - 3f);
			recon.transform.position = player.position + new Vector3(-6f, 2f, 0f);
			Assert.True(Play.Until(() => recon.zero_direction == -1, 5f));
			x = recon.transform.position.x;
			Play.Wait(1f);
			Assert.True(recon.transform.position.x > x);
			Assert.InRange(recon.transform.position.y, 0.3f, 1f);
			Play.NoErrors();
		}
	}
}

// Stands in for the Unity editor's scene files of the levels: Level000 … Level008 and LevelSchool (shared/scenes.md §6-§8, §10).
using System;
using UnityEngine;

namespace Player
{
	public static class Levels
	{
		/// <summary>What the shared core of one level differs in (scenes.md §6-§7).</summary>
		sealed class Def
		{
			public string Name;
			public int TargetStar;
			public string TimeOfDay = "day";
			public string PlaneType = "sopwith";
			/// <summary>Carrier root x; the player starts 3 to its right, between front and end.</summary>
			public float CarrierX = 20f;
			/// <summary>Centre of the one landingStrip; a LandingStripController strip gets this many Runway pieces.</summary>
			public float StripX = -120f;
			public int RunwayPieces;
			public bool StripScores;
			public float Left = -200f, Right = 80f;
			public Action<Level> Extras;
		}

		/// <summary>The objects of a level that its own parts refer to.</summary>
		sealed class Level
		{
			public GameObject Data, Plane, Carrier, Strip;
			public MissionControl Mission;
			public EnemyAi Enemies;
			public FlightSchool School;
		}

		static readonly Def[] defs =
		{
			new Def { Name = "Level000", TargetStar = 300, Extras = Level000 },
			new Def { Name = "Level001", TargetStar = 300, StripX = -150f, Extras = Level001 },
			new Def { Name = "Level002", TargetStar = 90, StripX = -150f, RunwayPieces = 9, StripScores = true, Extras = Level002 },
			new Def { Name = "Level003", TargetStar = 1000, StripX = -40f, RunwayPieces = 6, Extras = Level003 },
			new Def { Name = "Level004", TargetStar = 1000, Extras = Level004 },
			new Def { Name = "Level005", TargetStar = 300, TimeOfDay = "night", CarrierX = 180f, StripX = -170f, Left = -220f, Right = 230f, Extras = Level005 },
			new Def { Name = "Level006", TargetStar = 2000, CarrierX = 180f, StripX = -170f, Left = -220f, Right = 230f, Extras = Level006 },
			new Def { Name = "Level007", TargetStar = 600, Extras = Level007 },
			new Def { Name = "Level008", TargetStar = 5000, StripX = -40f, RunwayPieces = 3, Extras = Level008 },
		};

		public static void Register()
		{
			foreach (Def def in defs)
			{
				Def d = def;
				Engine.RegisterScene(d.Name, () => d.Extras(Core(d, false)));
			}
			Engine.RegisterScene("LevelSchool", LevelSchool);
		}

		// ---- The shared core (scenes.md §6) ----

		static Level Core(Def d, bool school)
		{
			Level l = new Level();
			// LevelGameData comes first, so its GlobalData.Start sets playerObject before any other Start (GlobalData.cs:468-469).
			l.Data = Build.Obj("LevelGameData");
			l.Data.AddComponent<GlobalData>().timeOfDay = d.TimeOfDay;
			if (school)
			{
				l.School = l.Data.AddComponent<FlightSchool>();
				l.School.buttonPressTexture = Build.Tex("buttonPress");
				l.School.ArrowTexture = Build.Tex("arrow");
			}
			l.Data.AddComponent<AdmobInterstitial>();
			l.Data.AddComponent<ParticleManager>();
			if (!school)
			{
				l.Mission = l.Data.AddComponent<MissionControl>();
				l.Mission.scoreTargetStar = d.TargetStar;
				l.Mission.scoreTimerStar = 60f;
				l.Mission.scoreDamageStar = 50;
				l.Mission.currentEvent = 0;
				l.Data.AddComponent<MissionText>();
			}
			// LevelSchool's too: a shot bomber counts itself off there (zero.cs:1718). Its Start throws at the name's last
			// letter (EnemyAi.cs:174-175), which leaves nothing to spawn.
			l.Enemies = l.Data.AddComponent<EnemyAi>();
			float px = d.CarrierX + 3f;
			l.Plane = MakePlayer(d.PlaneType, px);
			l.Carrier = MakeCarrier(d.CarrierX, d.PlaneType);
			l.Strip = MakeStrip(d.StripX, d.RunwayPieces, d.StripScores);
			Build.Obj("zeroStartPosLeft", null, d.Left, 4f);
			Build.Obj("zeroStartPosRight", null, d.Right, 4f);
			GameObject cam = Build.Obj("Main Camera", null, px, -1.875f, -5f, "MainCamera");
			cam.AddComponent<Camera>();
			cam.AddComponent<EnableCameraDepthInForward>();
			GameObject listener = Build.Obj("AudioListener", null, px, -1.875f, -5f);
			listener.AddComponent<AudioListener>();
			// The engine loop (audioTest.cs:50-58), a blank placeholder clip.
			AudioSource engine = listener.AddComponent<AudioSource>();
			engine.clip = Resources.Load("Audio/playerEngine") as AudioClip;
			engine.loop = true;
			listener.AddComponent<audioTest>();
			Build.Obj("AudioListenerAdditional").AddComponent<AudioSource>();
			// The sea: its top at -2.7, spanning both markers by 30 (zero.cs:97; weapons.cs:79).
			GameObject water = Build.Quad("Water", null, (d.Left + d.Right) / 2f, -3.7f, 0f, "Water", 4);
			Build.Box(water, d.Right - d.Left + 60f, 2f, 10f, true);
			water.AddComponent<liquid>();
			return l;
		}

		/// <summary>The player's plane at deck height, nose towards -x (UserInput.cs:139-147,234-255,338-339,1386-1404,1557-1639).</summary>
		static GameObject MakePlayer(string planeType, float x)
		{
			GameObject root = Build.Obj("Player", null, x, -1.875f, 0f, "Player");
			root.transform.eulerAngles = new Vector3(0f, 0f, 90f);
			// Local y lies along world x at euler (0,0,90): 0.8 wide, 0.3 tall in the world.
			Build.Box(root, 0.3f, 0.8f, 0.3f);
			Build.Body(root);
			root.AddComponent<AudioSource>();
			UserInput input = root.AddComponent<UserInput>();
			input.planeType = planeType;
			input.hasPropellor = planeType != "tomcat";
			input.joystickCircle = Build.Tex("joystickCircle");
			input.altitudeImage = Build.Tex("altitudeImage");
			input.altitudeImageFrame = Build.Tex("altitudeImageFrame");
			input.altitudeIndImage = Build.Tex("altitudeIndImage");
			input.maxHeight = 25f;
			input.weaponCounter = 12;
			root.AddComponent<MapObject>();
			Build.Quad("shadow", root);
			GameObject body = Build.Obj("body", root);
			GameObject plane = Build.Obj("plane", body);
			GameObject model = Build.Obj(planeType == "tomcat" ? "mf14" : planeType, plane);
			Build.Quad("fuselage", model);
			Build.Quad("wings", model);
			Build.Quad("wheelf", plane);
			Build.Quad("wheelr", plane);
			if (input.hasPropellor)
			{
				Build.Quad("propellor", plane);
			}
			else
			{
				Build.Quad("hook", plane);
			}
			for (int i = 1; i <= 6; i++)
			{
				// Payload pylons: weapons type 1 at speed 0 with a Renderer, hidden as bombs drop.
				Build.Quad("bomb" + i, plane).AddComponent<weapons>().type = 1;
			}
			Build.Obj("gunpos", body, 0f, 0.45f);
			foreach (string smoke in new[] { "ParticlesPlayerBlackSmoke", "ParticlesPlayerWhiteSmoke", "ParticlesPlayerFire" })
			{
				Build.Particles(Build.Obj(smoke, body)).emissionRate = 0f;
			}
			return root;
		}

		/// <summary>The carrier: hull top 0.3 below the deck, front/end, three slings near the front, four parked planes
		/// of which two show for three lives (UserInput.cs:179-183,312-326; Carrier.cs:28,80-81; GlobalData.cs:561-650).</summary>
		static GameObject MakeCarrier(float x, string planeType)
		{
			GameObject carrier = Build.Obj("Carrier", null, x, -2.7f, 0f, "Carrier");
			Build.Box(carrier, 14f, 0.8f, 3f);
			carrier.AddComponent<global::Carrier>().active = true;
			carrier.AddComponent<MapObject>();
			Build.Quad("hull", carrier);
			Build.Obj("front", carrier, -6f, 0.7f);
			Build.Obj("end", carrier, 6f, 0.7f);
			Build.Obj("carrierslingA", carrier, -4.5f, 0.7f);
			Build.Obj("carrierslingB", carrier, -3.5f, 0.7f);
			Build.Obj("carrierslingC", carrier, -2.5f, 0.7f);
			string[] parked = { "A", "B", "C", "D" };
			for (int i = 0; i < 4; i++)
			{
				Build.Quad(planeType + "Parked" + parked[i], carrier, 1f + i * 1.3f, 0.8f, 1f).SetActive(i < 2);
			}
			return carrier;
		}

		/// <summary>The one landingStrip, deck at -2.5 (UserInput.cs:315-316). With Runway pieces it carries a
		/// LandingStripController, which hides its front and end (LandingStripController.cs:16-17; Runway.cs:34,85).</summary>
		static GameObject MakeStrip(float x, int pieces, bool scores)
		{
			GameObject strip = Build.Obj("landingStrip", null, x, -2.5f);
			GroundAt(x - 8f, x + 8f, "airfield");
			if (pieces == 0)
			{
				Build.Quad("surface", strip, 0f, -0.05f);
				Build.Obj("front", strip, -6f);
				Build.Obj("end", strip, 6f);
				return strip;
			}
			Build.Quad("front", strip, -6f);
			Build.Quad("end", strip, 6f);
			LandingStripController c = strip.AddComponent<LandingStripController>();
			c.runwaypieces = pieces;
			c.landingStripAllowScore = scores;
			c.landingStripState = true;
			for (int i = 0; i < pieces; i++)
			{
				GameObject piece = Build.Obj("Runway" + (i + 1), strip, -5f + (pieces == 1 ? 5f : 10f * i / (pieces - 1)));
				// The box sits under the deck, so a plane on the strip does not touch it.
				Build.Box(piece, 1.2f, 0.2f, 2f).center = new Vector3(0f, -0.15f, 0f);
				Runway r = piece.AddComponent<Runway>();
				r.numberOfStates = 2;
				r.unitHealth = 25f;
				Build.Quad("state1", piece);
				Build.Quad("state2", piece);
			}
			return strip;
		}

		// ---- Scene helpers (scenes.md §10), placed at world positions ----

		/// <summary>Land under something: a ShadowReceiver trigger tagged Land, its top at -2.65, above the sea's -2.7 so that
		/// a plane or bomb meets the land first (UserInput.cs:1506; balloon.cs:314).</summary>
		static GameObject GroundAt(float x0, float x1, string name = "ground")
		{
			GameObject g = Build.Quad(name, null, (x0 + x1) / 2f, -3.25f, 0f, "Land", Build.Layer("ShadowReceiver"));
			Build.Box(g, x1 - x0, 1.2f, 5f, true);
			return g;
		}

		static GameObject At(GameObject go, GameObject parent)
		{
			if (parent != null)
			{
				go.transform.parent = parent.transform;
			}
			return go;
		}

		/// <summary>A Building that ends up a root: state1/state2 and a box; with a gun a tank or bunker (Building.cs:38-40,137-143,174-175).</summary>
		static Building AddBuilding(string name, GameObject parent, float x, float y, bool gun, float health = 200f)
		{
			GameObject go = At(Build.Obj(name, null, x, y), parent);
			Build.Box(go, 0.8f, 0.8f, 0.8f);
			Building b = go.AddComponent<Building>();
			b.hasGun = gun;
			b.unitHealth = health;
			// An Island sums enemyHealth before the Building's own Start (Island.cs:53).
			b.enemyHealth = gun ? health : 0f;
			Build.Quad("state1", go);
			Build.Quad("state2", go);
			return b;
		}

		/// <summary>A ground gun on the ground, barrel up (flakgun.cs:51; sweep between z 70 and 110).</summary>
		static GameObject AddFlak(float x)
		{
			GameObject go = Build.Obj("flakgun", null, x, -2.7f);
			go.transform.eulerAngles = new Vector3(0f, 0f, 90f);
			go.AddComponent<flakgun>();
			Build.Quad("barrel", go, 0f, 0.3f);
			return go;
		}

		static GameObject AddSearchLight(float x)
		{
			GameObject go = Build.Obj("searchLight", null, x, -2.7f);
			go.transform.eulerAngles = new Vector3(0f, 0f, 90f);
			go.AddComponent<searchLight>();
			go.AddComponent<Light>().range = 25f;
			Build.Quad("lamp", go);
			return go;
		}

		/// <summary>A barrage balloon over ShadowReceiver ground; turned so its -forward points down, the way it sinks (balloon.cs:61-65,183,223-232).</summary>
		static GameObject AddBalloon(float x, float y)
		{
			GameObject go = Build.Obj("balloon", null, x, y, 0f, "balloon");
			go.transform.eulerAngles = new Vector3(270f, 0f, 0f);
			Build.Box(go, 1f, 1f, 1f);
			go.AddComponent<balloon>();
			go.AddComponent<MapObject>();
			Build.Quad("shadow", go);
			GameObject root = Build.Obj("Root", go);
			GameObject envelope = Build.Quad("zeppelin", root);
			Build.Particles(Build.Obj("ParticlesSmallFire", envelope)).emissionRate = 0f;
			Build.Particles(Build.Obj("ParticlesLargeFire", envelope)).emissionRate = 0f;
			Build.Obj("bulletpoint", root, 0f, 0f, -0.6f);
			Build.Obj("triggerpoint", root, 0f, 0f, -0.6f);
			return go;
		}

		/// <summary>A health pick-up: a trigger with a coloured material that fades out and back (PickUp.cs:124-163).</summary>
		static GameObject AddPickUp(float x, float y)
		{
			GameObject go = Build.Quad("healthPickUp", null, x, y);
			go.GetComponent<Renderer>().sharedMaterial.color = new Color(0f, 1f, 0f, 1f);
			Build.Box(go, 1f, 1f, 4f, true);
			go.AddComponent<PickUp>();
			return go;
		}

		/// <summary>A zero placed in the scene as the baron (scenes.md §7 Level004): active in the air, its shadow assigned for MissionControl.cs:238.</summary>
		static GameObject AddBaron(float x, float y)
		{
			GameObject baron = Prefabs.Zero("fokker", false);
			baron.name = "baron";
			baron.transform.position = new Vector3(x, y, 0f);
			baron.transform.eulerAngles = new Vector3(0f, 0f, 90f);
			zero z = baron.GetComponent<zero>();
			z.planeTypeIsBaron = true;
			z.active = true;
			z.landed = false;
			z.type = "fighter";
			z.zero_direction = 1;
			z.planeType = "fokker";
			z.zeroShadow = baron.transform.Find("shadow");
			return baron;
		}

		// ---- Per level (scenes.md §7) ----

		/// <summary>Shoot down three recon fighters, then land. A recon plane steered by temp flies over the fleet.</summary>
		static void Level000(Level l)
		{
			GameObject recon = Build.Obj("reconPlane", null, 0f, 5f);
			recon.transform.eulerAngles = new Vector3(0f, 0f, 90f);
			GameObject body = Build.Obj("body", recon);
			Build.Quad("plane", body);
			temp t = recon.AddComponent<temp>();
			t.active = true;
			t.type = "fighter";
			t.zero_direction = 1;
		}

		/// <summary>Fly low over the enemy aerodrome at x -150 and come back: hangars in a buildingGroup, flak, a searchlight,
		/// trees on layer-19 land, and a checkpoint on the way.</summary>
		static void Level001(Level l)
		{
			GameObject land = Build.Quad("enemyLand", null, -155f, -3.25f, 0f, null, 19);
			Build.Box(land, 90f, 1f, 5f, true);
			Build.Obj("treeGenerator").AddComponent<treeGenerator>().maxTrees = 30;
			GameObject hangars = Build.Obj("hangars");
			hangars.AddComponent<buildingGroup>();
			AddBuilding("hangarA", hangars, -160f, -2.3f, false, 300f);
			AddBuilding("hangarB", hangars, -140f, -2.3f, false, 300f);
			AddBuilding("bunker", hangars, -135f, -2.3f, true, 200f);
			AddFlak(-165f);
			AddFlak(-128f);
			AddSearchLight(-150f);
			GameObject check = Build.Obj("checkPoint", null, -60f, 5f);
			Build.Box(check, 2f, 30f, 10f, true);
			check.AddComponent<CheckPoint>().endOfLevel = false;
		}

		/// <summary>Bomb the enemy runway at x -150 (9 pieces, scoring) past flak and barrage balloons; a zeppelin cruises in.</summary>
		static void Level002(Level l)
		{
			GroundAt(-180f, -120f, "enemyLand");
			AddFlak(-162f);
			AddFlak(-138f);
			AddFlak(-128f);
			AddBalloon(-133f, 3f);
			AddBalloon(-167f, 3f);
			GameObject zep = Prefabs.Zeppelin();
			zep.transform.position = new Vector3(-125f, 5f, 0f);
			// Up points along +x at this turn, so it cruises towards the fleet (zeppelin.cs:147).
			zep.transform.eulerAngles = new Vector3(0f, 180f, 90f);
			zep.GetComponent<zeppelin>().bombingTarget = l.Carrier;
		}

		/// <summary>Defend our airstrip at x -40 (its six Runway pieces are the bombers' targets); an enemy island with bunkers and a pick-up.</summary>
		static void Level003(Level l)
		{
			SetTargets(l.Enemies, l.Strip);
			GameObject island = Build.Quad("enemyIsland", null, -110f, -2.9f, 0f, "Island");
			Build.Box(island, 16f, 1f, 4f, true);
			island.AddComponent<Island>().Occupier = "Enemy";
			island.AddComponent<MapObject>();
			AddBuilding("bunkerA", island, -114f, -2.0f, true);
			AddBuilding("bunkerB", island, -106f, -2.0f, true);
			AddPickUp(-80f, 3f);
		}

		/// <summary>The baron arrives at 10 s (levelGroup); an enemy destroyer with a turning radar and a deck gun.</summary>
		static void Level004(Level l)
		{
			l.Mission.levelGroup = AddBaron(-30f, 4f);
			GameObject ship = Build.Quad("destroyer", null, -70f, -2.7f, 0f, "Ship");
			Build.Box(ship, 10f, 1f, 3f, true);
			ship.AddComponent<Destroyer>().active = true;
			ship.AddComponent<MapObject>();
			ship.AddComponent<UnitHealth>().unitType = "ship";
			GameObject radar = At(Build.Quad("radar", null, -72f, -1.6f), ship);
			ObjectRotation spin = radar.AddComponent<ObjectRotation>();
			spin.Yspeed = 2f;
			spin.Zspeed = 0f;
			AddBuilding("deckGun", ship, -67f, -1.8f, true);
		}

		/// <summary>Night: land on the enemy strip beyond x -150 to pick up the agent, then fly back to the carrier at x 180.
		/// Searchlights guard the strip until the agent cuts the lights; enemy tanks (levelGroup) roll out once he is aboard.</summary>
		static void Level005(Level l)
		{
			GroundAt(-200f, -140f, "enemyLand");
			GameObject lightA = AddSearchLight(-185f);
			GameObject lightB = AddSearchLight(-155f);
			GameObject cut = Build.Obj("lightsOut", null, -140f, 2f);
			Build.Box(cut, 2f, 20f, 10f, true);
			cut.AddComponent<ACtivateObjectsOnEnter>().objectsToACtivate = new[] { lightA, lightB };
			GameObject agent = Build.Quad("agent", null, -166f, -2.2f, 0.8f);
			agent.AddComponent<lookAtCamera>().preRotation = new Vector3(0f, 180f, 0f);
			GameObject patrol = Build.Obj("enemyPatrol");
			AddBuilding("tankA", patrol, -180f, -2.4f, true);
			AddBuilding("tankB", patrol, -161f, -2.4f, true);
			l.Mission.levelGroup = patrol;
		}

		/// <summary>Stop ten bombers before they flatten our city (x 110-135, its six Buildings the targets), then land on the
		/// carrier at x 180. The city ground is mesh tiles (fixColliders); a chase camera (cameraLerp) follows the plane.</summary>
		static void Level006(Level l)
		{
			GameObject city = Build.Obj("cityGround", null, 122f, -3.25f);
			city.AddComponent<fixColliders>();
			for (int i = 0; i < 3; i++)
			{
				GameObject tile = Build.Quad("tile" + i, city, -10f + 10f * i, 0f, 0f, "Land", Build.Layer("ShadowReceiver"));
				MeshCollider mc = tile.AddComponent<MeshCollider>();
				mc.meshSize = new Vector3(10f, 1.2f, 5f);
				mc.convex = true;
				mc.isTrigger = true;
			}
			GameObject[] houses = new GameObject[6];
			for (int i = 0; i < 6; i++)
			{
				houses[i] = AddBuilding("house" + (i + 1), null, 110f + 5f * i, -2.3f, false).gameObject;
			}
			SetTargets(l.Enemies, houses);
			GameObject chase = Build.Obj("ChaseCamera", null, 183f, -1.875f, -5f);
			chase.AddComponent<Camera>().depth = -1f;
			chase.AddComponent<cameraLerp>();
		}

		/// <summary>Liberate the town on the terrain at x -120..-40: tanks score, civilians cost; the baron (levelGroup) comes at 300.</summary>
		static void Level007(Level l)
		{
			GameObject land = Build.Obj("landscape", null, -80f, 0f);
			land.AddComponent<terrainAlign>();
			GameObject terrain = Build.Obj("terrain", land);
			for (int i = 0; i < 4; i++)
			{
				GameObject piece = Build.Quad("hill" + i, terrain, -30f + 20f * i, -2f);
				Build.Box(piece, 20f, 1.2f, 5f);
			}
			string[] tanks = { "tankA", "tankB", "tankC", "tankD" };
			for (int i = 0; i < 4; i++)
			{
				AddBuilding(tanks[i], null, -115f + 22f * i, -2.4f, true);
			}
			// Six civilian houses, so that losing all of them reaches the 300 penalty that ends the level (MissionControl.cs:313).
			for (int i = 0; i < 6; i++)
			{
				AddBuilding("civilian" + (i + 1), null, -109f + 11f * i, -2.3f, false).gameObject.AddComponent<UnitHealth>();
			}
			l.Mission.levelGroup = AddBaron(-60f, 4f);
		}

		/// <summary>The last stand: bombers go for our airstrip at x -40 and our town; the baron (levelGroup, with its map icon
		/// placed) comes at 2000. A pick-up and the frame-rate readout.</summary>
		static void Level008(Level l)
		{
			GroundAt(-80f, -55f, "townLand");
			GameObject[] targets = new GameObject[6];
			for (int i = 0; i < 3; i++)
			{
				targets[i] = l.Strip.transform.Find("Runway" + (i + 1)).gameObject;
				targets[3 + i] = AddBuilding("house" + (i + 1), null, -75f + 7f * i, -2.3f, false).gameObject;
			}
			SetTargets(l.Enemies, targets);
			GameObject baron = AddBaron(-60f, 5f);
			GameObject icon = Build.Quad("baronMapIcon", null, 0f, -103.99f, -0.7f, null, Build.Layer("MapRender"));
			icon.transform.localScale = new Vector3(0.01f, 0.01f, 0.01f);
			icon.GetComponent<Renderer>().sharedMaterial = Resources.Load("UI/minimap/icons/mapIcon_Zero", typeof(Material)) as Material;
			icon.GetComponent<Renderer>().enabled = false;
			baron.GetComponent<MapObject>().MapIconObject = icon;
			l.Mission.levelGroup = baron;
			AddPickUp(-20f, 4f);
			Build.Obj("FPS").AddComponent<FPS>();
		}

		/// <summary>EnemyAi's bombingTarget1..6 from up to six objects with a state1 child, or a strip's Runway pieces.</summary>
		static void SetTargets(EnemyAi ai, params GameObject[] targets)
		{
			if (targets.Length == 1 && targets[0].GetComponent<LandingStripController>() != null)
			{
				Runway[] pieces = targets[0].GetComponentsInChildren<Runway>();
				targets = Array.ConvertAll(pieces, r => r.gameObject);
			}
			GameObject T(int i) => i < targets.Length ? targets[i] : null;
			ai.bombingTarget1 = T(0);
			ai.bombingTarget2 = T(1);
			ai.bombingTarget3 = T(2);
			ai.bombingTarget4 = T(3);
			ai.bombingTarget5 = T(4);
			ai.bombingTarget6 = T(5);
		}

		// ---- LevelSchool (scenes.md §8) ----

		static void LevelSchool()
		{
			Level l = Core(new Def { Name = "LevelSchool" }, true);
			GroundAt(-60f, -30f, "range");
			// The tutorial bomber, switched on at lesson 14 (FlightSchool.cs:635); landed false so addBomber's shadow is used.
			GameObject bomber = Prefabs.Zero("gotha", true);
			bomber.name = "fighterStart";
			bomber.transform.position = new Vector3(0f, 4f, 0f);
			bomber.transform.eulerAngles = new Vector3(0f, 0f, 90f);
			zero z = bomber.GetComponent<zero>();
			z.landed = false;
			z.planeTypeIsBaron = false;
			bomber.SetActive(false);
			l.School.fighterStart = bomber;
			GameObject[] targets = new GameObject[3];
			for (int i = 0; i < 3; i++)
			{
				targets[i] = AddBuilding("bombingTarget" + "ABC"[i], null, -50f + 5f * i, -2.3f, false).gameObject;
				targets[i].SetActive(false);
			}
			l.School.bombingTargetA = targets[0];
			l.School.bombingTargetB = targets[1];
			l.School.bombingTargetC = targets[2];
			Build.Obj("bombingStartLeft", null, -70f, 3f);
			Build.Obj("bombingStartRight", null, -20f, 3f);
			Build.Obj("landingStartLeft", null, -10f, 0f);
			Build.Obj("landingStartRight", null, 50f, 0f);
		}
	}
}

// Stands in for the Unity editor's prefab files under Resources/: every GameObject the game loads with Resources.Load.
using UnityEngine;

namespace Player
{
	public static class Prefabs
	{
		public static void Register()
		{
			Engine.RegisterPrefab("Environment/treeB_Sprite", () => Build.Quad("treeB_Sprite"));
			Engine.RegisterPrefab("Objects/fokkerdr7", () => Zero("fokker", false));
			Engine.RegisterPrefab("Objects/gotha", () => Zero("gotha", true));
			Engine.RegisterPrefab("Objects/zeppelin", Zeppelin);
			Engine.RegisterPrefab("Particles/ExplosionLight", ExplosionLight);
			Engine.RegisterPrefab("Particles/ParticleExplosion", Explosion);
			// The pooled particle systems; those that audioTest.playEffect sounds carry an AudioSource
			// (ParticleManager.cs:166,187,211,285,307), the flak one with the clip it plays as it is (audioTest.cs:132).
			RegisterSystem("ParticlesTinySplash", "au_mgwat");
			RegisterSystem("ParticlesSmallSplash", "bigsplash");
			RegisterSystem("ParticlesBigSplash", "bigsplash");
			RegisterSystem("ParticleExplosion", "au_expl1");
			RegisterSystem("ParticlesBulletOnFlak", "au_expl2");
			RegisterSystem("ParticlesBulletOnMetalSparks", null);
			RegisterSystem("ParticlesExplosionSmoke", null);
			RegisterSystem("ParticlesBlackSmoke", null);
			RegisterSystem("ParticleFire", null);
			// Projectiles (ParticleManager.cs:414-480; weapons.cs): type, speed, damage, life, sound, trail.
			RegisterWeapon("weaponBullet", 0, 4f, 10f, 1f, null, null);
			RegisterWeapon("weaponBomb", 1, 1f, 25f, 4f, "bombdrop", null);
			RegisterWeapon("weaponMissile", 2, 3f, 25f, 3f, "missileLaunch", "ParticlesMissileTrail");
			RegisterWeapon("weaponTorpedo", 3, 1f, 500f, 6f, "bombdrop", "FX_Torpedo");
			RegisterWeapon("weaponFlak", 4, 3f, 15f, 3f, null, null);
		}

		/// <summary>An enemy plane (zero.cs; EnemyAi.cs:500-554): "fokker" with one propellor, "gotha" with two; a bomber
		/// carries six bombs. The level builder sets what differs for a placed plane (baron, fighterStart).</summary>
		public static GameObject Zero(string planeType, bool bomber)
		{
			bool gotha = planeType == "gotha";
			GameObject root = Build.Obj(gotha ? "gotha" : "fokkerdr7", null, 0f, 0f, 0f, "zero");
			// Along local y is the flight axis: at euler (0,0,90) it lies along world x (zero.cs:248-250 force trigger, kinematic).
			Build.Box(root, 0.3f, 0.8f, 0.3f, true);
			Build.Body(root);
			zero z = root.AddComponent<zero>();
			z.planeType = planeType;
			z.type = bomber ? "bomber" : "fighter";
			z.landed = false;
			z.planeTypeIsBaron = false;
			z.hasPropellor = true;
			z.unitHealth = z.unitHealthMax = bomber ? 200f : 100f;
			// The icon material is set on the prefab: the enemy pools make the icon before MapObject.Start loads it (EnemyAi.cs:525; MapObject.cs:253,282-300).
			root.AddComponent<MapObject>().materialZero = Resources.Load("UI/minimap/icons/mapIcon_Zero", typeof(Material)) as Material;
			Build.Quad("shadow", root, 0f, 0f, 0f, null, Build.Layer("ShadowLayer"));
			GameObject body = Build.Obj("body", root);
			GameObject plane = Build.Obj("plane", body);
			Build.Quad("Plane01", plane);
			Build.Quad("torpedo", plane, 0.15f).GetComponent<Renderer>().enabled = false;
			if (gotha)
			{
				Build.Quad("propellorA", plane, 0f, 0.1f, -0.4f);
				Build.Quad("propellorB", plane, 0f, 0.1f, 0.4f);
			}
			else
			{
				Build.Quad("propellor", plane, 0f, 0.42f);
			}
			for (int i = 0; bomber && i < 6; i++)
			{
				// Bomb pylons: weapons type 1 with a Renderer, hidden as bombCounter runs down (zero.cs:154-160,954).
				Build.Quad("bomb" + (i + 1), plane, 0.15f, -0.25f + 0.1f * i).AddComponent<weapons>().type = 1;
			}
			Build.Obj("gunpos", body, 0f, 0.5f);
			foreach (string smoke in new[] { "ParticlesPlayerWhiteSmoke", "ParticlesPlayerBlackSmoke", "ParticlesPlayerFire" })
			{
				Build.Particles(Build.Obj(smoke, body)).emissionRate = 0f;
			}
			// The sight: two levels below the root (zeroTarget.cs:9), a trigger reaching about 4 units ahead.
			GameObject target = Build.Quad("Target", body);
			target.GetComponent<Renderer>().enabled = false;
			target.AddComponent<zeroTarget>();
			Build.Box(target, 1f, 4f, 1f, true).center = new Vector3(0f, 2.4f, 0f);
			return root;
		}

		/// <summary>The zeppelin (zeppelin.cs; EnemyAi.cs:541-549); a placed one also needs its bombingTarget set.</summary>
		public static GameObject Zeppelin()
		{
			GameObject root = Build.Obj("zeppelin", null, 0f, 0f, 0f, "zeppelin");
			Build.Box(root, 1f, 3f, 1f, true);
			Build.Body(root);
			root.AddComponent<zeppelin>();
			root.AddComponent<MapObject>();
			Build.Quad("shadow", root, 0f, 0f, 0f, null, Build.Layer("ShadowLayer"));
			GameObject body = Build.Obj("Body", root);
			Build.Quad("Plane01", body);
			GameObject envelope = Build.Obj("zeppelin", body);
			Build.Particles(Build.Obj("ParticlesSmallFire", envelope)).emissionRate = 0f;
			Build.Particles(Build.Obj("ParticlesLargeFire", envelope)).emissionRate = 0f;
			Build.Obj("bulletpoint", body, 0.6f);
			return root;
		}

		static GameObject ExplosionLight()
		{
			GameObject go = Build.Obj("ExplosionLight", null, 0f, 0f, 0f, "Particle");
			go.AddComponent<Light>().intensity = 0f;
			go.AddComponent<ExplosionLight>();
			return go;
		}

		/// <summary>The damaging blast (ParticleExplosion.cs): a trigger sphere that grows for a second.</summary>
		static GameObject Explosion()
		{
			GameObject go = Build.Quad("ParticleExplosion", null, 0f, 0f, 0f, "Particle");
			SphereCollider sphere = go.AddComponent<SphereCollider>();
			sphere.radius = 1.5f;
			sphere.isTrigger = true;
			Build.Body(go);
			go.AddComponent<ParticleExplosion>();
			return go;
		}

		static void RegisterSystem(string name, string clip)
		{
			Engine.RegisterPrefab("Particles/systems/" + name, () =>
			{
				GameObject go = Build.Obj(name, null, 0f, 0f, 0f, "Particle");
				Build.Particles(go);
				go.AddComponent<ParticleDetails>().destroyParticleAfterUse = false;
				Sound(go, clip);
				return go;
			});
		}

		static void RegisterWeapon(string name, int type, float speed, float damage, float life, string clip, string trail)
		{
			Engine.RegisterPrefab("Players/" + name, () =>
			{
				GameObject go = Build.Obj(name, null, 0f, 0f, 0f, "Particle");
				Build.Box(go, 0.2f, 0.2f, 0.2f, true);
				Build.Body(go);
				weapons w = go.AddComponent<weapons>();
				w.type = type;
				w.defaultSpeed = speed;
				w.defaultDamage = damage;
				w.defaultLife = life;
				GameObject mesh = Build.Quad("mesh", go);
				if (trail != null)
				{
					Build.Particles(Build.Obj(trail, mesh)).emissionRate = 0f;
				}
				Sound(go, clip);
				return go;
			});
		}

		static void Sound(GameObject go, string clip)
		{
			if (clip != null)
			{
				go.AddComponent<AudioSource>().clip = Resources.Load("Audio/" + clip) as AudioClip;
			}
		}
	}
}

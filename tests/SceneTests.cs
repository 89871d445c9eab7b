using System.Linq;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class SceneTests
	{
		/// <summary>Every scene the game loads by name builds, fills its pools and plays a few seconds without a script error.</summary>
		[Fact]
		public void EverySceneLoadsAndPlaysWithoutErrors()
		{
			string[] scenes = { "IntroPage", "LevelLoader", "MainGameMenu", "LevelSelect", "Level000", "Level001", "Level002", "Level003", "Level004", "Level005", "Level006", "Level007", "Level008", "LevelSchool" };
			foreach (string scene in scenes)
			{
				Play.Start(scene);
				Play.Wait(3);
				Assert.True(Play.Errors.Count == 0, scene + ": " + string.Join("\n", Play.Errors));
			}
		}

		/// <summary>A level's particle manager fills every pool from its prefab, each copy parked inactive on Ignore Raycast.</summary>
		[Fact]
		public void LevelPoolsAreFilledFromTheirPrefabs()
		{
			Play.Start("Level000");
			GameObject[] weapons = Engine.Objects().Where(go => go.GetComponent<weapons>() != null && go.transform.parent == null).ToArray();
			foreach (int type in new[] { 0, 1, 2, 3, 4 })
			{
				Assert.Contains(weapons, w => w.GetComponent<weapons>().type == type && !w.activeSelf && w.layer == 2);
			}
			Assert.Contains(Engine.Objects(), go => go.GetComponent<ParticleExplosion>() != null);
			Assert.Contains(Engine.Objects(), go => go.GetComponent<ExplosionLight>() != null);
			Assert.True(Engine.Objects().Count(go => go.GetComponent<ParticleDetails>() != null) >= 9);
			Play.NoErrors();
		}
	}
}

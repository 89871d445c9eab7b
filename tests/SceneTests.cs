using UnityEngine;
using Xunit;

namespace Tests
{
	public class SceneTests
	{
		/// <summary>Every scene the game loads by name builds, fills its pools and plays a few seconds without a script error,
		/// but for the one that LevelSchool's EnemyAi throws as it starts.</summary>
		[Fact]
		public void EverySceneLoadsAndPlaysWithoutErrors()
		{
			string[] scenes = { "IntroPage", "LevelLoader", "MainGameMenu", "LevelSelect", "Level000", "Level001", "Level002", "Level003", "Level004", "Level005", "Level006", "Level007", "Level008", "LevelSchool" };
			foreach (string scene in scenes)
			{
				// As GlobalData.loadLeveL names a level before LevelLoader loads it; the loader itself goes on to the menu.
				GlobalData.CurrenLevelString = scene.StartsWith("Level0") || scene == "LevelSchool" ? scene : "MainGameMenu";
				Play.Start(scene);
				Play.Wait(3);
				if (scene == "LevelSchool")
				{
					MissionTests.OnlyTheLoadError();
				}
				else
				{
					Assert.True(Play.Errors.Count == 0, scene + ": " + string.Join("\n", Play.Errors));
				}
			}
		}
	}
}

/*
 * Checks that saving progress stores the best net score (1200 minus 200 penalty is 1000), keeps
 * the higher star count, and unlocks only the next level.
 */
using UnityEngine;
using Xunit;

namespace Tests
{
	public class ProgressTests
	{
		[Fact]
		public void SaveKeepsBestNetScoreRaisesStarsAndUnlocksNext()
		{
			Play.Start(null);
			GlobalData.penaltyScore = 200;
			GlobalData.playerScore = 1200;
			GlobalData.saveDataToDevice(true, 2, "Level002");
			GlobalData.playerScore = 900;
			GlobalData.penaltyScore = 0;
			// A lower 900 with one star must not replace the stored results.
			GlobalData.saveDataToDevice(false, 1, "Level002");
			PlayerPrefs.Reload();
			Assert.Equal(1000, PlayerPrefs.GetInt("Level002Score"));
			Assert.Equal(2, PlayerPrefs.GetInt("Level002Stars"));
			Assert.Equal(0, PlayerPrefs.GetInt("Level003Locked", 1));
			Assert.Equal(1, PlayerPrefs.GetInt("Level004Locked", 1));
		}
	}
}

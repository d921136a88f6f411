/*
 * Checks GameData on its own: the best score only rises and is saved, and GetData reports the
 * counters and then clears them.
 */
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameDataTests : Play
{
	[Fact]
	public void BestScoreOnlyRisesAndIsSaved()
	{
		GameData.SetMaxScore(300);
		GameData.SetMaxScore(200);
		Assert.Equal(300, GameData.maxScore);
		Assert.Equal("300", Saved("MaxScore"));
	}

	[Fact]
	public void StatisticsHoldTheCountersAndResetThem()
	{
		// Setting B five seconds back makes T read 5 or 6.
		GameData.B = System.DateTime.Now.AddSeconds(-5).ToString();
		GameData.DJCZ = 3;
		GameData.M = 2;
		GameData.score = 40;
		string data = GameData.GetData();
		Assert.Contains("DJ锤子:3,", data);
		Assert.Contains(",M:2,", data);
		Assert.Contains(",E:40,", data);
		Assert.Matches(",T:[5-6],", data);
		Assert.Equal((0, 0, ""), (GameData.DJCZ, GameData.M, GameData.E));
	}
}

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
}

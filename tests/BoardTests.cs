/*
 * Plays the Game scene as a player would: each test loads a level, recolours the 10×10 grid with
 * Paint, taps cells by column and row (row 0 at the bottom), advances time with Wait, and checks
 * score, grid and on-screen text. Tile reads the game's own array, so Assert.Same shows that a
 * tile moved rather than being replaced.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class BoardTests : Play
{
	// Column 0 is one colour, three 3s lie on the bottom row, the rest is a checkerboard.
	static readonly string[] Groups =
	{
		"4121212121",
		"4212121212",
		"4121212121",
		"4212121212",
		"4121212121",
		"4212121212",
		"4121212121",
		"4212121212",
		"4121212121",
		"4333212121",
	};

	[Fact]
	public void TappedGroupGoesTilesFallAndEmptyColumnsClose()
	{
		Game game = Board();
		Paint(Groups);
		// The 2 at (5,5) has only 1s around it, so tapping it changes nothing.
		Animal lone = Tile(5, 5);
		Tap(5, 5);
		Assert.Equal(0, game.GetScore());
		Assert.Same(lone, Tile(5, 5));

		Tap(2, 0);
		// The three bottom 3s score 5, 15 and 25, ten more for each further tile.
		Assert.Equal(5 + 15 + 25, game.GetScore());
		// Each column drops one cell: the bottom row takes row 1's 1, 2, 1, and the top of column
		// 2 is left empty (6).
		Assert.Equal(new[] { 1, 2, 1 }, new[] { Tile(1, 0).id, Tile(2, 0).id, Tile(3, 0).id });
		Assert.Equal(6, Tile(2, 9).id);
		Wait(1.2f);
		Assert.Equal("45", Text("ScoreNum"));

		Animal next = Tile(1, 0);
		Tap(0, 5);
		// Column 0's ten 4s score 5 + 15 + … + 95 = 500, and the empty column closes, so old
		// column 1 becomes column 0.
		Assert.Equal(45 + 500, game.GetScore());
		Assert.Same(next, Tile(0, 0));
		Assert.Equal(6, Tile(0, 9).id);
	}

	[Fact]
	public void BoardOverTargetLoadsTheNextLevel()
	{
		Board();
		Paint("6666666666", "6666666666", "6666666666", "6666666666", "6666666666",
			"6666666666", "6666666666", "2666666666", "1666666666", "1366666666");
		// The two bottom 1s score 20 and leave two tiles; after the wait the score gains 1920,
		// which passes level 1's target of 1000.
		Tap(0, 0);
		Wait(2.5f);
		Assert.Equal(20 + 1920, GameData.score);
		Assert.Equal("1940", Saved("MaxScore"));
		Wait(0.1f);
		Assert.Equal("Level 2", Text("Txt_Level"));
		Assert.Equal("1940", Text("ScoreNum"));
	}

	[Fact]
	public void BoardUnderTargetOpensSaveMe()
	{
		Game game = Board();
		Paint("3434343434", "6666666666", "6666666666", "6666666666", "6666666666",
			"6666666666", "6666666666", "6666666666", "6666666666", "1166666666");
		// Ten top-row tiles remain, so the score stays at 20, SaveMe opens and every tile reads
		// empty.
		Tap(0, 0);
		Wait(2.5f);
		Assert.Equal(20, game.GetScore());
		Assert.True(Shown("SaveMe"));
		Assert.DoesNotContain(Object.FindObjectsOfType<Animal>(), a => a.id != 6);
		Assert.Equal("Game", Player.Scene);
	}

	[Theory]
	[InlineData(1, "1000")]
	[InlineData(2, "2500")]
	[InlineData(3, "4500")]
	[InlineData(4, "6520")]
	public void LevelTargets(int level, string target)
	{
		GameData.Level = level;
		Launch("Game");
		Assert.Equal(target, Text("TargetNum"));
	}

	[Fact]
	public void PauseStopsTapsAndTimersUntilResumed()
	{
		Game game = Board();
		Paint(Groups);
		Animal tile = Tile(2, 0);
		Tap(2, 0);
		Press("Btn_Pause");
		Assert.True(Shown("PauseScreen"));
		// While the game is paused, taps are ignored and the removed tile outlives the wait.
		Tap(0, 5);
		Wait(2);
		Assert.Equal(45, game.GetScore());
		Assert.Contains(tile, Object.FindObjectsOfType<Animal>());

		Press("Btn_Resume");
		Wait(1);
		Assert.DoesNotContain(tile, Object.FindObjectsOfType<Animal>());
		Tap(0, 5);
		Assert.Equal(545, game.GetScore());
	}

	[Fact]
	public void RestartAndHomeFromPauseGiveAPlayableBoard()
	{
		Board(3);
		Press("Btn_Pause");
		Press("Btn_Restart");
		Game game = Ready();
		Assert.Equal("Level 1", Text("Txt_Level"));
		Assert.Equal("0", Text("ScoreNum"));
		Paint(Groups);
		Tap(2, 0);
		Assert.Equal(45, game.GetScore());

		Press("Btn_Pause");
		Press("Btn_Home");
		Assert.Equal("BeginScene", Player.Scene);
		Press("Btn_Start");
		game = Ready();
		Paint(Groups);
		Tap(2, 0);
		Assert.Equal(45, game.GetScore());
	}

	[Fact]
	public void RemovedTileLeavesShardsPopAndPointsThenNothing()
	{
		Board();
		Paint(Groups);
		Tap(2, 0);
		Wait(0.15f);
		// Three removed tiles leave fifteen shards with green at 51/255, and labels +5, +15 and
		// +25, sorted by length and then by text.
		Assert.All(Object.FindObjectsOfType<BlockSP>(), b => Assert.Equal(51 / 255f, b.GetComponent<SpriteRenderer>().color.g));
		Assert.Equal(15, Object.FindObjectsOfType<BlockSP>().Length);
		Assert.NotEmpty(Object.FindObjectsOfType<Boom>());
		Assert.Equal(new[] { "+5", "+15", "+25" }, Object.FindObjectsOfType<Num7>().Select(n => n.GetComponent<UnityEngine.UI.Text>().text).OrderBy(t => t.Length).ThenBy(t => t));
		Wait(1.5f);
		Assert.Empty(Object.FindObjectsOfType<BlockSP>());
		Assert.Empty(Object.FindObjectsOfType<Boom>());
		Assert.Empty(Object.FindObjectsOfType<Num7>());

		// A hammered tile whose id is 7 leaves no Boom.
		Tile(4, 0).id = 7;
		Press("Btn_Hammer");
		Tap(4, 0);
		Wait(0.3f);
		Assert.Empty(Object.FindObjectsOfType<Boom>());
	}

	[Fact]
	public void RemovableGroupPulsesAfterFiveSeconds()
	{
		Board();
		Wait(4.5f);
		Assert.DoesNotContain(Object.FindObjectsOfType<Animal>(), a => a.transform.localScale.x < 1);
		Wait(0.8f);
		Animal[] pulsing = Object.FindObjectsOfType<Animal>().Where(a => a.transform.localScale.x < 1).ToArray();
		Assert.True(pulsing.Length > 1);
		Assert.Single(pulsing.Select(a => a.id).Distinct());
	}
}

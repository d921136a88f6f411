/*
 * Exercises the four power-ups on a checkerboard where no plain tap removes anything: hammer,
 * colour clear, paint and refresh each use one charge and show their count, and hammer and refresh
 * open a shop once used up. Pressing a second power-up refunds the first.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PowerUpTests : Play
{
	static readonly string[] Checkers = Enumerable.Range(0, 10).Select(r => r % 2 == 0 ? "1212121212" : "2121212121").ToArray();

	[Fact]
	public void HammerTakesOneTileForFivePoints()
	{
		Game game = Board();
		Paint(Checkers);
		Animal tile = Tile(4, 0);
		Press("Btn_Hammer");
		Assert.True(Shown("Img_HammerOn"));
		// Tile (4,0) is removed alone for 5 points and replaced, and the hammer count drops from 2
		// to 1.
		Tap(4, 0);
		Assert.Equal(5, game.GetScore());
		Assert.NotSame(tile, Tile(4, 0));
		Assert.False(Shown("Img_HammerOn"));
		Assert.Equal(("1", "1"), (Text("HammerNum"), Saved("CZCount")));

		Wait(1);
		Press("Btn_Hammer");
		Tap(4, 0);
		Assert.Equal("X", Text("HammerNum"));
		Wait(1);
		Press("Btn_Hammer");
		Assert.True(Shown("HammerShop"));
		Press("Btn_Close");
		Assert.False(Shown("HammerShop"));
	}

	[Fact]
	public void ColourClearTakesEveryTileOfTheTappedColour()
	{
		Game game = Board();
		Paint(Checkers);
		Press("Btn_Change");
		// (3,3) is a 2, so all 50 tiles of colour 2 go, at 25 points each.
		Tap(3, 3);
		Assert.Equal(50 * 25, game.GetScore());
		Assert.DoesNotContain(Enumerable.Range(0, 100), i => Tile(i % 10, i / 10).id == 2);
		Assert.Equal("1", Text("ChangeNum"));
	}

	[Fact]
	public void PaintRecoloursTheTappedTile()
	{
		Board();
		Paint(Checkers);
		Press("Btn_Paint");
		// (3,2) is a 1, so the palette disables K1 and points its arrow at the tile.
		Tap(3, 2);
		Assert.True(Shown("Img_SZBG"));
		Assert.Equal(Tile(3, 2).transform.position.x, GameObject.Find("Img_SZBGJT").transform.position.x);
		Assert.False(GameObject.Find("Btn_K1").GetComponent<Button>().interactable);
		Assert.True(GameObject.Find("Btn_K2").GetComponent<Button>().interactable);
		Press("Btn_K5");
		Assert.Equal(5, Tile(3, 2).id);
		Assert.False(Shown("Img_SZBG"));
		Assert.Equal("1", Text("PaintNum"));
	}

	[Fact]
	public void RefreshShufflesTilesAndKeepsEmptyCells()
	{
		Board();
		// With the top row empty, row 9 stays empty after the shuffle and the 45 ones are kept.
		Paint(new[] { "6666666666" }.Concat(Checkers.Skip(1)).ToArray());
		Press("Btn_Refresh");
		var ids = Enumerable.Range(0, 100).Select(i => Tile(i % 10, i / 10).id).ToArray();
		Assert.NotEqual(Enumerable.Range(0, 100).Select(i => Checkers[9 - i / 10][i % 10] - '0'), ids);
		Assert.All(Enumerable.Range(0, 10), c => Assert.Equal(6, Tile(c, 9).id));
		Assert.Equal(45, ids.Count(id => id == 1));
		Assert.Equal("1", Saved("SXCount"));

		Wait(1);
		Press("Btn_Refresh");
		Wait(1);
		Press("Btn_Refresh");
		Assert.True(Shown("RefreshShop"));
	}

	[Fact]
	public void SwitchingPowerUpGivesTheFirstOneBack()
	{
		Board();
		// Each press refunds the power-up armed before it.
		Press("Btn_Hammer");
		Press("Btn_Change");
		Assert.Equal((2, 1), (GameData.CZCount, GameData.YHCount));
		Press("Btn_Paint");
		Assert.Equal((2, 1), (GameData.YHCount, GameData.SLCount));
		Press("Btn_Hammer");
		Assert.Equal((2, 1), (GameData.SLCount, GameData.CZCount));
		Assert.False(Shown("Img_PaintOn"));
	}
}

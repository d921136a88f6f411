/*
 * Drives the BeginScene menu: a first launch seeds the saved counters and shows the daily login
 * page, later launches read them back, and the buttons open the tutorial or the game, side pages,
 * external links and the sound toggle. Console output is captured, so links, leaderboard calls and
 * audio can be checked as logged lines.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Play
{
	[Fact]
	public void FirstLaunchSeedsTheSaveLaterLaunchesLoadIt()
	{
		Launch();
		Assert.NotEmpty(Saved("UID"));
		Assert.Equal(new[] { "2", "3", "2", "2", "1" }, new[] { Saved("CZCount"), Saved("SLCount"), Saved("SXCount"), Saved("YHCount"), Saved("LoginDay") });
		Assert.True(Shown("LoginPage"));
		Assert.Equal(3, GameData.SLCount);

		// Saved values written here must be read on the next launch, and OLDDATA is moved into
		// GameData.OldData and dropped from the save.
		PlayerPrefs.SetInt("CZCount", 7);
		PlayerPrefs.SetInt("MaxScore", 900);
		PlayerPrefs.SetString("OLDDATA", "old");
		PlayerPrefs.Save();
		Restart();
		Launch();
		Assert.Equal(7, GameData.CZCount);
		Assert.Equal("900", Text("MaxScore"));
		Assert.Equal("old", GameData.OldData);
		Assert.Null(Saved("OLDDATA"));

		// A repeat launch must not add a second DelAudio.
		Launch();
		Assert.Single(UnityEngine.Object.FindObjectsOfType<DelAudio>());
	}

	[Fact]
	public void DailyRewardIsGivenOnceADay()
	{
		Launch();
		// Day 1's claim adds two hammers (2 to 4) and moves LoginDay to 2.
		Press("Btn_Claim");
		Assert.Equal(4, GameData.CZCount);
		Assert.True(GameObject.Find("Img_Claimed1").GetComponent<Image>().enabled);
		Assert.Equal(new[] { "2", "4" }, new[] { Saved("LoginDay"), Saved("CZCount") });
		Wait(0.6f);
		Assert.False(Shown("LoginPage"));

		Restart();
		Launch();
		Assert.False(Shown("LoginPage"));

		// Dating the last claim a day back brings the login page back, with day 1 marked as
		// claimed and day 2 giving two more sandglasses.
		PlayerPrefs.SetString("DayString", DateTime.Now.AddDays(-1).ToString("d"));
		PlayerPrefs.Save();
		Restart();
		Launch();
		Assert.True(Shown("LoginPage"));
		Assert.True(GameObject.Find("Img_Claimed1").GetComponent<Image>().enabled);
		Assert.False(GameObject.Find("Img_Claimed2").GetComponent<Image>().enabled);
		int sandglasses = GameData.SLCount;
		Press("Btn_Claim");
		Assert.Equal((sandglasses + 2).ToString(), Saved("SLCount"));

		// After day 7, a claim wraps LoginDay back to 1.
		PlayerPrefs.SetInt("LoginDay", 7);
		PlayerPrefs.SetString("DayString", DateTime.Now.AddDays(-1).ToString("d"));
		PlayerPrefs.Save();
		Restart();
		Launch();
		Press("Btn_Claim");
		Assert.Equal("1", Saved("LoginDay"));
	}

	[Fact]
	public void StartOpensTheTutorialFirstThenTheGame()
	{
		Launch();
		// The first Start goes to the Learn scene at level 0; later starts and the map open level
		// 1.
		Press("Btn_Start");
		Wait(0.1f);
		Assert.Equal("Learn", Player.Scene);
		Assert.Equal("Level 0", Text("Txt_Level"));

		Press("Btn_Pause");
		Press("Btn_Home");
		Press("Btn_Start");
		Wait(0.1f);
		Assert.Equal("Game", Player.Scene);
		Assert.Equal("Level 1", Text("Txt_Level"));
		Assert.Equal("1000", Text("TargetNum"));

		Launch();
		Press("Btn_Map");
		Wait(0.1f);
		Assert.Equal("Level 1", Text("Txt_Level"));
	}

	[Fact]
	public void MoreGamesOpensTheStoreRankShowsTheLeaderboard()
	{
		Launch();
		Press("Btn_More");
		Assert.Contains("open URL: " + GameData.url, output.ToString());
		Press("Btn_Rank");
		Assert.Contains("leaderboard", output.ToString());

		Application.platform = RuntimePlatform.IPhonePlayer;
		Launch();
		Assert.Contains("GameCenter登录失败", output.ToString());
	}

	[Fact]
	public void SettingsAndHelpOpenAndClose()
	{
		Launch();
		Press("Btn_Setting");
		Assert.True(Shown("Setting"));
		Press("Btn_Setting");
		Assert.False(Shown("Setting"));
		Press("Btn_Help");
		Assert.True(Shown("Help"));
		Press("Btn_CloseHelp");
		Assert.False(Shown("Help"));
	}

	[Fact]
	public void SoundToggleStopsMusicAndClicks()
	{
		Launch();
		Wait(0.1f);
		Press("Btn_Setting");
		Press("Btn_Sound");
		Assert.Contains("audio: pause BgSound", output.ToString());
		// Clearing the captured output lets the next check see only what Help logs while sound is
		// off.
		output.GetStringBuilder().Clear();
		Press("Btn_Help");
		Assert.DoesNotContain("audio: play", output.ToString());
		Press("Btn_Sound");
		Press("Btn_Help");
		Assert.Contains("audio: play BgSound", output.ToString());
		Assert.Contains("audio: play Btn_Help", output.ToString());
	}
}

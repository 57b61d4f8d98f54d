using UnityEngine;
using Xunit;

public class ChurrascoTests
{
	Play play = new Play();
	MinigameChurrasco game;

	public ChurrascoTests()
	{
		game = play.EnterMinigame<MinigameChurrasco>("minigameChurrasco");
	}

	string Score() { return game.labelScore.text; }

	[Fact]
	public void CutsOnTheLinesAsTheKnifePassesCompleteTheMission()
	{
		// The knife runs 100 px a second from 0 past lines at 200, 400 ... 1000; 1.5 s have passed.
		// A tap on the top fifth as it nears the first line does not cut.
		play.Do("wait 0.467", "mouse 960 1000 down", "mouse 960 1000 up");
		Assert.Equal("0", Score());
		for (int i = 0; i < 5; i++) play.Do("mouse 960 200 down", "mouse 960 200 up", "wait 1.967");
		Assert.Equal("500", Score());
		Assert.Contains(ScreenManager.Instance.screenMissionComplete, ScreenManager.Instance.openScreens);
		Assert.Equal(500, PlayerPrefs.GetInt("HighscoreChurrasco"));
	}

	[Fact]
	public void DistanceToTheLinePicksTheScore()
	{
		int[] away = { 0, 10, 30 };
		string[] score = { "100", "170", "120" };
		for (int i = 0; i < 3; i++)
		{
			game.knife.SetLocalPositionX(game.spriteLines[i].transform.localPosition.x + away[i]);
			play.Do("mouse 960 200 down", "mouse 960 200 up");
			Assert.Equal(score[i], Score());
		}
	}
}

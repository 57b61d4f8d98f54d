using System.Linq;
using UnityEngine;
using Xunit;

public class TucunareTests
{
	Play play = new Play();
	MinigameTucunare game;

	public TucunareTests() { game = play.EnterMinigame<MinigameTucunare>("minigameTucunare"); }

	/// <summary>Hooks the fish of that name just under the top and reels it up.</summary>
	void Catch(string fish)
	{
		play.Do("mouse 900 500 down", "trigger Hook " + fish, "mouse 900 500 up", "wait 0.5");
	}

	[Fact]
	public void ReelingUpATucunareScoresAndAnotherFishCosts()
	{
		string other = game.fishesParent.Cast<Transform>().First(f => f.name != "Fish 0").name;
		Catch("Fish 0");
		Assert.Equal("100", game.labelScore.text);
		Catch(other);
		Assert.Equal("90", game.labelScore.text);
		Assert.Empty(game.fishPositionHook.Cast<Transform>());
	}

	[Fact]
	public void AFishReeledTooLongBreaksFree()
	{
		play.Do("mouse 900 500 down", "wait 2", "trigger Hook Fish 0", "mouse 900 500 up", "wait 3");
		Assert.Equal("0", game.labelScore.text);
		Assert.Empty(game.fishPositionHook.Cast<Transform>());
	}

	[Fact]
	public void PauseFreezesTheClockAndTheFishAndTimeUpFails()
	{
		Transform fish = game.fishesParent.Cast<Transform>().First();
		string shown = play.Do("key Escape", "show");
		float x = fish.localPosition.x;
		Assert.Equal(shown, play.Do("wait 2", "show"));
		Assert.Equal(x, fish.localPosition.x);
		Time.timeScale = 1;
		play.Do("wait 45");
		Assert.Contains(ScreenManager.Instance.screenMissionFail, ScreenManager.Instance.openScreens);
	}
}

/*
 * Plays Tucunaré by holding the mouse to lower the hook, sending a fish into the hook trigger and
 * releasing to reel it up, then reads points and score. Tests also check a fish breaking free when
 * held too long, pause freezing the fish and clock, and recycled fish coming back.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class TucunareTests
{
	Play play = new Play();
	MinigameTucunare game;

	public TucunareTests() { game = play.EnterMinigame<MinigameTucunare>("minigameTucunare"); }

	/// <summary>Hooks a swimming fish of that name just under the top and reels it up.</summary>
	string Catch(string fish)
	{
		while (Commands.Find(fish) == null) play.Do("wait 0.2");
		// Press lowers the hook, the trigger hooks the fish, and release reels it up.
		return play.Do("mouse 900 500 down", "trigger Hook " + fish, "mouse 900 500 up", "wait 0.2", "show");
	}

	[Fact]
	public void TucunaresReeledUpScoreOtherFishCostAndTimeUpCompletes()
	{
		Transform other = game.fishesParent.Cast<Transform>().First(f => f.name != "Fish 0");
		float x = other.position.x, top = game.hook.localPosition.y;
		play.Do("mouse 900 500 down", "wait 0.5");
		// While held, the hook sinks below its top and the other fish moves to the right.
		Assert.True(game.hook.localPosition.y < top && other.position.x > x);
		play.Do("mouse 900 500 up", "wait 0.5");
		Assert.Equal(top, game.hook.localPosition.y);
		Assert.Contains("LabelPoints: -10", Catch(other.name));
		// The first catch, another fish, costs 10; each Tucunaré then adds 100, so seven catches
		// show 90 to 690.
		for (int score = 90; score <= 690; score += 100)
			Assert.Contains("LabelScore: " + score, Catch("Fish 0"));
		Assert.Contains("ScreenMissionComplete", play.Do("wait 45", "show").Split('\n')[0]);
	}

	[Fact]
	public void AFishHeldAgainstBreaksFreeAndPauseFreezesTheFishAndTheClock()
	{
		// Held for 2.5 s, the hooked fish breaks free and the hook holds nothing.
		play.Do("mouse 900 500 down", "trigger Hook Fish 0", "wait 2.5", "mouse 900 500 up");
		Assert.Empty(game.fishPositionHook.Cast<Transform>());
		string shown = play.Do("key Escape", "show");
		// Taken and sent to the trigger while paused, so that no spawn changes which fish comes first.
		Transform fish = Commands.Find("Fish 0").transform;
		float x = fish.position.x;
		Assert.Equal(shown, play.Do("wait 2", "show"));
		Assert.Equal(x, fish.position.x);
		play.Do("trigger TriggerRecycleFishes Fish 0");
		// The recycle trigger turns the fish off; after 3 s of resumed play it is back.
		Assert.False(fish.gameObject.activeSelf);
		play.Do("tap ScreenPause/ButtonContinue", "wait 3");
		Assert.True(fish.gameObject.activeSelf);
		Assert.Contains("ScreenMissionFail", play.Do("wait 45", "show").Split('\n')[0]);
	}
}

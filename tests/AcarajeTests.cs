/*
 * Drives the Acarajé minigame through Play, starting from a prefs file that already holds a record
 * of 30, so the game opens with the tutorial and no dialogue. Tests tap the listed items and read
 * the printed dump for the clock, the struck-through list entries and the open screens. Restart
 * reuses the same prefs file, so a record saved in one run is what the next run reads.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class AcarajeTests
{
	Play play;

	// One who found everything before with 30 s left: the tutorial follows at once.
	public AcarajeTests()
	{
		// A fresh temp file per instance keeps records from one test out of the next; Play uses it
		// as the PlayerPrefs store.
		string prefs = Path.GetTempFileName();
		File.WriteAllText(prefs, "HighscoreAcaraje=30\n");
		play = new Play(prefs);
		play.EnterMinigame<MinigameAcaraje>("minigameAcaraje");
	}

	string FindAll()
	{
		string[] items = { "Shrimp", "BlackEyedPeas", "PalmOil", "Onion", "Pepper", "Vatapa", "Caruru" };
		// Each item turns into a tap, and the trailing show returns the dump after the last one.
		return play.Do(items.Select(i => "tap " + i).Append("show").ToArray());
	}

	[Fact]
	public void FindingEveryListedItemCompletesTheMissionAndTheClockFailsIt()
	{
		string shown = play.Do("tap Shrimp", "show");
		Assert.Contains("LabelTime: 44", shown);
		Assert.Contains(": [s]Shrimp[/s]", shown);
		// A found item's sprite is no longer listed in the dump.
		Assert.DoesNotContain("Items/Shrimp", shown);
		Assert.Contains("screens: MinigameAcaraje, ScreenMissionComplete", FindAll());
		// The record saved is the time left at the finish, 44 here, which beats the stored 30.
		Assert.Equal(44, PlayerPrefs.GetInt("HighscoreAcaraje"));
		play = play.Restart();
		play.EnterMinigame<MinigameAcaraje>("minigameAcaraje");
		// The restarted round also starts at 44 s, so waiting it out brings the fail screen.
		Assert.Contains("screens: MinigameAcaraje, ScreenMissionFail", play.Do("wait 44", "show"));
	}

	[Fact]
	public void TheThirdQuickTapOnTheBackgroundShowsThePenalty()
	{
		Assert.DoesNotContain("Too many taps", play.Do("tap TouchScreen", "tap TouchScreen", "show"));
		Assert.Contains("LabelPenaltyTime: Too many taps! Wait 3 s", play.Do("tap TouchScreen", "show"));
		Assert.Contains("Wait 2 s", play.Do("wait 1.1", "show"));
		Assert.Contains("Wait 1 s", play.Do("wait 1.1", "show"));
		string restarted = play.Do("key Escape", "tap ScreenPause/ButtonRestart", "wait 0.3", "key Escape", "tap ScreenPause/ButtonRestart", "wait 5", "show");
		Assert.Contains("LabelTime: 41", restarted);
		string left = play.Do("key Escape", "tap ScreenPause/ButtonRestart", "wait 0.3", "key Escape", "tap ScreenPause/ButtonMap", "wait 60", "show");
		Assert.Contains("screens: ScreenMap\n", left);
	}

	[Fact]
	public void OnlyAFasterFinishMakesTheRecord()
	{
		// After 20 s about 24 s remain, below the stored 30, so the record holds; after 10 s about
		// 34 remain and replace it.
		play.Do("wait 20");
		FindAll();
		Assert.Equal(30, PlayerPrefs.GetInt("HighscoreAcaraje"));
		play = play.Restart();
		play.EnterMinigame<MinigameAcaraje>("minigameAcaraje");
		play.Do("wait 10");
		FindAll();
		Assert.Equal(34, PlayerPrefs.GetInt("HighscoreAcaraje"));
	}
}

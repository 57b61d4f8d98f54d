/*
 * Follows a user from the main menu through the map and recipe into Baião de Dois, then plays it
 * by sending thrown items into the pan trigger. Thrown waits for an item of the wanted kind, so
 * catches and fails can be chosen. The tests cover scoring, a wrong catch failing, Retry, pause,
 * returning to the map, and a record that makes the next start skip the dialogue.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class FlowTests
{
	/// <summary>Waits until a thrown item of that kind (0-4 right, 5-9 wrong) flies; its name.</summary>
	static string Thrown(Play play, bool right)
	{
		for (int i = 0; i < 100; i++)
		{
			// The character at index 5 of an item's name decides its kind; the comparison reads as
			// (name[5] < '5') == right.
			GameObject item = Engine.Objects.FirstOrDefault(g => g.activeInHierarchy && g.name.StartsWith("Item ") && g.name[5] < '5' == right);
			if (item != null) return item.name;
			// Up to 100 half-second waits, 50 s in all, before giving null.
			play.Do("wait 0.5");
		}
		return null;
	}

	[Fact]
	public void FromTheMapThroughTheRecipeIntoBaiaoDeDois()
	{
		Play play = new Play();
		play.Do("wait 5", "tap ButtonPlay", "wait 1");
		// show runs before the second Pin3 tap, so the dump is of the map after Back from the
		// recipe.
		Assert.Contains("screens: ScreenMap\n", play.Do("tap Pin3", "tap ScreenRecipe/ButtonBack", "show", "tap Pin3"));
		Assert.Contains("label UI/ScreenRecipe/Nome: Baião de Dois", play.Do("show"));
		string flipped = play.Do("tap ButtonNext", "show");
		Assert.Contains("sound flip-page", flipped);
		Assert.Contains("Nome: Bauru", flipped);
		Assert.Contains("Nome: Baião de Dois", play.Do("tap ButtonPrevious", "show"));
		string opened = play.Do("tap ScreenRecipe/ButtonPlay", "wait 3.7", "show");
		Assert.Contains("sound music minigames", opened);
		Assert.Contains("screens: MinigameBaiaoDeDois", opened);
		// After 3.7 s the chef's line has typed only its first letter; a Skip prints it whole.
		Assert.Contains("TextChef: W", opened);
		Assert.DoesNotContain("dois.", opened);
		Assert.Contains("TextChef: Welcome to Ceará! Let's cook baião de dois.", play.Do("tap ButtonSkip", "show"));
		Assert.Contains("TextPlayer: What goes in the pan?", play.Do("tap ButtonSkip", "wait 1", "show"));
		play.Do("tap ButtonSkip", "tap ButtonSkip", "tap ButtonSkip", "wait 0.5");
		// After the last line the chef's balloon is scaled down to zero.
		Assert.Equal(0, Commands.Find("BalloonChef").transform.localScale.x);
		Assert.Contains("Title: Baião de Dois", play.Do("tap ButtonSkipAll", "wait 0.6", "show"));
		Assert.Contains("sound throw", play.Do("tap ButtonSkipTutorial", "wait 2.5"));
	}

	[Fact]
	public void RightItemScoresWrongItemFailsAndRetryStartsAgain()
	{
		Play play = new Play();
		play.EnterMinigame<MinigameBaiaoDeDois>("minigameBaiaoDeDois");
		string scored = play.Do("show", "trigger Pan " + Thrown(play, true), "show");
		Assert.Contains("Text: Catch this one!", scored);
		Assert.Contains("Score: 1", scored);
		string failed = play.Do("trigger Pan " + Thrown(play, false), "show");
		Assert.Contains("screens: MinigameBaiaoDeDois, ScreenMissionFail", failed);
		// The fail screen shows the score reached and the goal of 15.
		Assert.Contains("ScreenMissionFail/Score: Score: 1", failed);
		Assert.Contains("ScreenMissionFail/Goal: Goal: 15", failed);
		Assert.Contains("Message: A wrong ingredient fell into the pan!", failed);
		string retried = play.Do("tap ButtonRetry", "wait 2", "show");
		// The newline after the name proves the fail screen was closed by Retry.
		Assert.Contains("screens: MinigameBaiaoDeDois\n", retried);
		Assert.Contains("MinigameBaiaoDeDois/Score: 0", retried);
		Assert.Contains("sound throw", retried);
	}

	[Fact]
	public void PauseFreezesTheThrowsContinueResumesMapReturns()
	{
		Play play = new Play();
		play.EnterMinigame<MinigameBaiaoDeDois>("minigameBaiaoDeDois");
		Assert.Contains("screens: MinigameBaiaoDeDois, ScreenPause", play.Do("key Escape", "show"));
		// While paused, 3 s pass with no throw.
		Assert.DoesNotContain("sound throw", play.Do("wait 3"));
		Assert.Contains("sound throw", play.Do("tap ButtonContinue", "wait 2"));
		Assert.Contains("sound throw", play.Do("key Escape", "tap ButtonRestart", "wait 2"));
		string map = play.Do("key Escape", "tap ScreenPause/ButtonMap", "show");
		Assert.Contains("sound music menu", map);
		Assert.Contains("screens: ScreenMap\n", map);
		// Leaving the pause for the map puts the time scale back to 1.
		Assert.Equal(1, Time.timeScale);
		Assert.Contains("screens: ScreenMainMenu", play.Do("tap ScreenMap/ButtonBack", "wait 1", "show"));
	}

	[Fact]
	public void GoalReachedCompletesTheMissionAndTheNextStartSkipsTheDialogue()
	{
		Play play = new Play();
		play.EnterMinigame<MinigameBaiaoDeDois>("minigameBaiaoDeDois");
		// Fifteen right catches reach the goal, so the wrong item after them brings mission
		// complete, not fail.
		for (int i = 0; i < 15; i++) play.Do("trigger Pan " + Thrown(play, true));
		string done = play.Do("trigger Pan " + Thrown(play, false), "show");
		Assert.Contains("screens: MinigameBaiaoDeDois, ScreenMissionComplete", done);
		Assert.Contains("Highscore: Record: 15", done);
		Assert.Contains("NewRecord: New record!", done);
		Play again = play.Restart();
		// On the same prefs, the recipe's Play leads straight to the tutorial once a record
		// exists.
		string shown = again.Do("wait 5", "tap ButtonPlay", "wait 1", "tap Pin3", "tap ScreenRecipe/ButtonPlay", "wait 1.5", "show");
		Assert.Contains("Tutorial/Content/Title: Baião de Dois", shown);
		Assert.DoesNotContain("Dialogue/Content", shown);
	}
}

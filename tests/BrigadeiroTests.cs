/*
 * Plays the Brigadeiro belt by choosing the topping from the first sweet without one, then checks
 * how far the belt has moved, how many sweets it holds, how pause affects the end of the round,
 * the record and Retry.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class BrigadeiroTests
{
	Play play;
	MinigameBrigadeiro game;

	public BrigadeiroTests()
	{
		play = new Play();
		game = play.EnterMinigame<MinigameBrigadeiro>("minigameBrigadeiro");
	}

	// The topping button for the current sweet: the first on the belt without a topping.
	string Topping(bool right)
	{
		Doce current = game.esteira.Cast<Transform>().Select(t => t.GetComponent<Doce>()).First(d => !d.spriteConfeito.enabled);
		// Granulado fits the brigadeiro sprite and Coco the other; comparing with right picks the
		// wrong button when right is false.
		return "tap " + ((current.sprite.spriteName == "brigadeiro") == right ? "ButtonGranulado" : "ButtonCoco");
	}

	string Screens() { return play.Do("show").Split('\n')[0]; }

	[Fact]
	public void RightToppingsMoveTheBeltUntilTheBarEmpties()
	{
		// Each right topping shifts the belt 330 left, so 51 of them leave it at -16830; the 0.3 s
		// wait lets each move play out.
		for (int i = 0; i < 51; i++) play.Do(Topping(true), "wait 0.3");
		Assert.Equal(-51 * 330, game.esteira.localPosition.x, 1);
		Assert.Equal(4, game.esteira.Cast<Transform>().Count());
		// While paused, 3 s pass with no mission screen; after Continue, half a second ends the
		// round.
		play.Do("tap ButtonPause", "wait 3");
		Assert.DoesNotContain("Mission", Screens());
		play.Do("tap ScreenPause/ButtonContinue", "wait 0.5");
		Assert.Contains("ScreenMissionComplete", Screens());
		Assert.Contains("LabelScore: 51", play.Do("show"));
		Assert.Equal(51, PlayerPrefs.GetInt("HighscoreBrigadeiro"));
		play.Do("tap ButtonRetry");
		// Retry brings the belt back to three sweets.
		Assert.Equal(3, game.esteira.Cast<Transform>().Count());
	}

	[Fact]
	public void WrongToppingEndsTheGame()
	{
		play.Do(Topping(true));
		play.Do(Topping(false));
		Assert.Contains("ScreenMissionFail", Screens());
	}
}

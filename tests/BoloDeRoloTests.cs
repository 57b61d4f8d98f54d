/*
 * Times each tap against the moving cursor in the Bolo de Rolo minigame and reads the score change
 * to learn what each cut earned. The asked band is recovered by comparing the thickness label with
 * the localized names, so the band check works in either language.
 */
using System;
using UnityEngine;
using Xunit;

public class BoloDeRoloTests
{
	Play play = new Play();
	MinigameBoloDeRolo game;

	public BoloDeRoloTests()
	{
		game = play.EnterMinigame<MinigameBoloDeRolo>("minigameBoloDeRolo");
	}

	/// <summary>The asked band: 0 thin, 1 medium, 2 thick.</summary>
	int Asked()
	{
		// Gives -1 when the label matches none of the three localized names.
		return Array.FindIndex(new[] { "Small", "Med", "Large" }, k => Localization.Get("Thickness" + k) == game.labelThickness.text);
	}

	/// <summary>Taps when the cursor is at that depth; returns the points it gave.</summary>
	int CutAt(float depth)
	{
		int before = int.Parse(game.labelScore.text);
		while (Math.Abs(game.spriteLeftCursor.localPosition.x + depth) > 2) play.Do("wait 0.017");
		play.Do("mouse 900 300 down", "mouse 900 300 up");
		return int.Parse(game.labelScore.text) - before;
	}

	[Fact]
	public void TenCutsEndTheGame()
	{
		Assert.Contains("Asked: " + game.labelThickness.text, play.Do("show"));
		Assert.InRange(Asked(), 0, 2);
		Localization.language = "Portuguese";
		ScreenManager.Instance.LanguageChanged();
		Assert.StartsWith("Fatia", game.labelThickness.text);

		// A press made while paused does not cut, so all ten cuts remain.
		play.Do("tap ButtonPause", "mouse 900 300 down", "mouse 900 300 up");
		Assert.Equal("10", game.labelRemainingCuts.text);
		play.Do("tap ScreenPause/ButtonContinue");

		// (Asked() + 1) % 3 is a band other than the asked one; asked 2 gives band 0, depth 10,
		// and the wrong cut costs 10.
		Assert.Equal(-10, CutAt(10 + 20 * ((Asked() + 1) % 3)));
		for (int i = 0; i < 9; i++)
			Assert.Equal(100, CutAt(10 + 20 * Asked()));
		Assert.Contains("ScreenMissionComplete", play.Do("show"));
	}

	[Fact]
	public void CutsAt10And30And50AreThinMediumAndThick()
	{
		for (int band = 0; band < 3; band++)
		{
			int asked = Asked();
			// Depths 10, 30 and 50 stand for bands 0, 1 and 2.
			Assert.Equal(asked == band ? 100 : -10, CutAt(10 + 20 * band));
		}
	}
}

/*
 * Serves Pão de Queijo orders by adding one 15 g unit per tap until the first order's weight is
 * met, baking, and delivering once the oven's progress reaches a target. Scores show +50 for the
 * right weight, +50 for a timely delivery and -10 for a wrong weight or a delivery that is too
 * early or too late.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PaoDeQueijoTests
{
	Play play = new Play();
	MinigamePaoDeQueijo game;

	public PaoDeQueijoTests() { game = play.EnterMinigame<MinigamePaoDeQueijo>("minigamePaoDeQueijo"); }

	UILabel First()
	{
		// The first order is the label standing at the first order position.
		return game.containerUp.Cast<Transform>().Single(t => t.localPosition.x == game.ordersPositions[0].x).GetComponent<UILabel>();
	}

	// Taps Add as many times as the first order's grams ask for (plus extra), then Bake.
	string Bake(int extra = 0)
	{
		// Grams over 15 gives the taps; "45g" makes 3.
		int units = int.Parse(First().text.TrimEnd('g')) / 15 + extra;
		return play.Do(Enumerable.Repeat("tap ButtonAddPao", units).Concat(new[] { "tap ButtonBake", "show" }).ToArray());
	}

	string Deliver(float progress)
	{
		while (game.progressBake < progress) play.Do("wait 0.02");
		return play.Do("tap ButtonDeliver", "tap ButtonDeliver", "show");
	}

	[Fact]
	public void RightWeightsBakedRightServeEachOrderToMissionComplete()
	{
		Assert.Equal(3, play.Do("show").Split('\n').Count(l => l.Contains("LabelOrder(Clone): ") && l.EndsWith("g")));
		Assert.Contains("LabelGrams: 15g", play.Do("tap ButtonAddPao", "show"));
		Assert.Single(game.trays[0].Cast<Transform>());
		for (int score = 100; score <= 700; score += 100)
		{
			// The first round bakes one unit less because one tap was already made above; each
			// round adds 50 on baking and 50 more on delivery.
			Assert.Contains("LabelScore: " + (score - 50), Bake(score == 100 ? -1 : 0));
			Assert.Contains("LabelScore: " + score, Deliver(70));
			play.Do("wait 0.5");
		}
		Assert.Contains("ScreenMissionComplete", play.Do("wait 30", "show").Split('\n')[0]);
	}

	[Fact]
	public void WrongWeightTakesTen()
	{
		string shown = Bake(1);
		Assert.Contains("LabelScore: -10", shown);
		Assert.Contains("LabelResult(Clone): -10", shown);
		Assert.Equal(game.colorWrong, Commands.Find("LabelResult(Clone)").GetComponent<UILabel>().color);
	}

	[Fact]
	public void PauseFreezesTheOvenAndDeliveringTooEarlyOrLateTakesTen()
	{
		Bake();
		UILabel first = First();
		string paused = play.Do("tap ButtonPause", "show");
		float progress = game.progressBake;
		// While paused, 2 s change nothing in the dump or the bake progress.
		Assert.Equal(paused, play.Do("wait 2", "show"));
		Assert.Equal(progress, game.progressBake);
		play.Do("tap ScreenPause/ButtonContinue");
		// Delivered at progress 0 it is too early: 50 - 10 = 40.
		Assert.Contains("LabelScore: 40", Deliver(0));
		// The served order leaves the first position.
		Assert.NotSame(first, First());
		play.Do("wait 0.5");
		Bake();
		// Progress 150 is too late: 40 + 50 - 10 = 80.
		Assert.Contains("LabelScore: 80", Deliver(150));
		Assert.Contains("ScreenMissionFail", play.Do("wait 30", "show").Split('\n')[0]);
	}
}

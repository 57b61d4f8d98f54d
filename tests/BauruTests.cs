/*
 * Reads the Bauru order from the children of infoSandwich and turns each part into a tap on its
 * button, so tests can build sandwiches, count the parts stacked on the table and check score,
 * time penalty and clock fill.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class BauruTests
{
	Play play = new Play();
	MinigameBauru game;

	public BauruTests()
	{
		game = play.EnterMinigame<MinigameBauru>("minigameBauru");
	}

	string[] Order()
	{
		// Substring(4, Length - 11) drops four leading and seven trailing characters of each
		// child's name, leaving the part name the button is named after.
		return game.infoSandwich.Cast<Transform>().Select(p => "tap Button" + p.name.Substring(4, p.name.Length - 11)).ToArray();
	}

	[Fact]
	public void PressingTheOrderedPartsBuildsSandwichesUntilTimeIsUp()
	{
		string[] order = Order();
		Assert.InRange(order.Length, 3, 8);
		Assert.Equal("tap ButtonPaoBase", order[0]);
		Assert.Equal("tap ButtonPaoTopo", order.Last());
		Transform table = game.containerDown.Cast<Transform>().First(c => c.name.StartsWith("SandwichTable"));
		// Each part placed before the top adds 10 points, so a five-part order shows 40 before its
		// last tap.
		Assert.Contains("LabelScore: " + (order.Length - 1) * 10, play.Do(order.SkipLast(1).Concat(new[] { "show" }).ToArray()));
		Assert.Equal(order.Length, table.Cast<Transform>().Count());
		play.Do(order.Last());
		Assert.Single(table);
		Assert.Equal("tap ButtonPaoBase", Order()[0]);
		while (int.Parse(game.labelScore.text) < 800) play.Do(Order());
		Assert.Contains("ScreenMissionComplete", play.Do(Enumerable.Repeat("tap ButtonPaoTopo", 15).Concat(new[] { "show" }).ToArray()));
		string score = game.labelScore.text;
		// After the mission ends, a further tap leaves the score unchanged.
		play.Do(Order()[0]);
		Assert.Equal(score, game.labelScore.text);
	}

	[Fact]
	public void AWrongPartCostsFourSeconds()
	{
		string shown = play.Do("tap ButtonPaoTopo", "show");
		Assert.Contains("sound error", shown);
		Assert.Contains("LabelPenalty(Clone): -4", shown);
		Assert.Contains("LabelTime: 55", shown);
		// The clock fill is the time left over 60, so 55 s gives about 0.917.
		Assert.Equal(55f / 60, game.spriteClock.fillAmount, 3);
	}
}

/*
 * Lays the Caribéu ingredients by dragging each draggable from its button to the place a dish
 * model gives, then serves with Ready and checks score and result label. A second test leaves one
 * out and adds a wrong one to check the deductions, then lets the clock run out.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class CaribeuTests
{
	Play play = new Play();

	// The drag that lays the ingredient of that id at that place on the plate.
	string Drag(MinigameCaribeu game, int id, Vector2 place)
	{
		DragIngredient d = game.ingredientesDrag[id];
		// The world offset from dish to draggable is divided by the dish's scale to get dish units
		// and taken from the target; with scale 1, offset (200, -100) and target (50, 0), the drag
		// is (-150, 100).
		Vector2 p = place - (Vector2)(d.transform.position - game.dish.position) / game.dish.lossyScale.x;
		return "drag " + d.name + " " + Math.Round(p.x) + " " + Math.Round(p.y);
	}

	[Fact]
	public void IngredientsLaidAsTheModelsServeEachDishToMissionComplete()
	{
		var game = play.EnterMinigame<MinigameCaribeu>("minigameCaribeu");
		// A drag that lands off the plate leaves Ready disabled and sends the ingredient back
		// under its button.
		Assert.Contains("ButtonReady (disabled)", play.Do("drag Mandioca 0 300", "show"));
		Assert.Equal(game.buttonsIngredients[0], game.ingredientesDrag[0].transform.parent);
		int total = 0;
		foreach (var model in game.infoDishes)
		{
			foreach (InfoDish info in model)
				play.Do(Drag(game, info.index, info.localPosition));
			Assert.DoesNotContain("ButtonReady (disabled)", play.Do("show"));
			// A dish laid as its model gives 100 for each ingredient.
			total += 100 * model.Count;
			string shown = play.Do("tap ButtonReady", "show");
			Assert.Contains("LabelScore: " + total, shown);
			Assert.Contains("LabelResultDish(Clone): +" + 100 * model.Count, shown);
		}
		Assert.Contains("ScreenMissionComplete", play.Do("show").Split('\n')[0]);
	}

	[Fact]
	public void WrongAndMissingIngredientsCostPointsAndTimeOutFails()
	{
		var game = play.EnterMinigame<MinigameCaribeu>("minigameCaribeu");
		var model = game.infoDishes[0];
		foreach (InfoDish info in model.Skip(1))
			play.Do(Drag(game, info.index, info.localPosition));
		// An ingredient already on the plate does not take a second drag.
		Assert.Contains("takes no touch", play.Do("drag " + game.ingredientesDrag[model[1].index].name + " 0 0"));
		// Picks the lowest id from 0 to 5 that the model does not use, so laying it counts as
		// wrong.
		int wrong = Enumerable.Range(0, 6).First(id => model.All(i => i.index != id));
		play.Do(Drag(game, wrong, Vector2.zero));
		// The skipped ingredient loses its 100 and the wrong one takes 40; a four-ingredient model
		// gives 260.
		int points = 100 * (model.Count - 1) - 40;
		string shown = play.Do("tap ButtonReady", "show");
		Assert.Contains("LabelScore: " + points, shown);
		Assert.Contains("LabelResultDish(Clone): +" + points, shown);
		// Serving moves on to the second dish.
		Assert.True(game.dishes[1].gameObject.activeSelf);
		Assert.Contains("ScreenMissionFail", play.Do("wait 60", "show").Split('\n')[0]);
	}
}

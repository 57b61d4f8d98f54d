/*
 * Builds minigame 1's objects under the game screen and fills its fields: seven touchable items, a
 * column of seven labels, a clock, a pause button and a penalty mask that starts transparent. The
 * items array and both label arrays are sized from one names list, so index i in each of them
 * refers to the same ingredient.
 */
using UnityEngine;

public static partial class Scene
{
	static MinigameAcaraje BuildAcaraje(Transform parent)
	{
		MinigameAcaraje game = Minigame<MinigameAcaraje>(parent);
		game.minigameId = 1;
		game.dialogue = Script(1);

		// The background takes the taps that miss every item.
		Button(game, "TouchScreen").GetComponent<UISprite>().spriteName = "background-acaraje";

		// The order of these names sets each item's index, its three places and the label it is
		// paired with.
		string[] names = { "Shrimp", "BlackEyedPeas", "PalmOil", "Onion", "Pepper", "Vatapa", "Caruru" };
		game.itemsParent = Obj("Items", game.transform).transform;
		game.items = new Transform[names.Length];
		for (int i = 0; i < names.Length; i++)
		{
			ItemAcaraje item = Sprite(names[i], game.itemsParent).gameObject.AddComponent<ItemAcaraje>();
			item.gameObject.AddComponent<BoxCollider>();
			item.button = item.gameObject.AddComponent<UIButton>();
			item.cachedTransform = game.items[i] = item.transform;
			// Each item gets three places, and the first is where it starts. For item 2 they are
			// (-390, -380), (-300, -80) and (140, 70).
			item.positions = new Vector2[] { At(-750 + 180 * i, -380), At(-600 + 150 * i, 60 * i - 200), At(500 - 180 * i, 250 - 90 * i) };
			item.transform.localPosition = item.positions[0];
		}

		game.labelsParent = Obj("Labels", game.transform).transform;
		game.labelsParent.localPosition = At(780, 300);
		game.labelsItems = new UILabel[names.Length];
		game.transformLabels = new Transform[names.Length];
		for (int i = 0; i < names.Length; i++)
		{
			game.labelsItems[i] = Label("Label" + i, game.labelsParent);
			game.transformLabels[i] = game.labelsItems[i].transform;
			// The labels stack downward from their parent at (780, 300), 60 apart, so label 6 sits
			// at local y -360.
			game.transformLabels[i].localPosition = At(0, -60 * i);
		}

		game.clock = Obj("Clock", game.transform).transform;
		game.clock.localPosition = At(-820, 420);
		game.spriteClock = Sprite("SpriteClock", game.clock, "clock-fill");
		game.labelTime = Label("LabelTime", game.clock);
		Button(game, "ButtonPause").transform.localPosition = At(860, 460);

		game.spriteClickPenalty = Sprite("Penalty", game.transform, "black-mask");
		// At alpha 0 the mask and its child label multiply to 0 in Show's alpha, so neither is
		// listed while it stays transparent.
		game.spriteClickPenalty.alpha = 0;
		game.labelPenaltyTime = Label("LabelPenaltyTime", game.spriteClickPenalty.transform);
		return game;
	}
}

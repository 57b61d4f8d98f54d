/*
 * Sets up minigame 4: score, goal and clock, an upper container that holds the sandwich info, and
 * a lower container of five part buttons. The info sprites, part sprites, penalty label and table
 * sit under an inactive Prefabs object and are kept only by reference.
 */
using UnityEngine;

public static partial class Scene
{
	static MinigameBauru BuildBauru(Transform parent)
	{
		MinigameBauru game = Minigame<MinigameBauru>(parent);
		game.minigameId = 4;
		game.dialogue = Script(4);
		Transform t = game.transform;
		game.labelScore = Label("LabelScore", t);
		game.labelGoal = Label("LabelGoal", t);
		game.clock = Obj("Clock", t).transform;
		game.spriteClock = Sprite("SpriteClock", game.clock, "clock");
		game.labelTime = Label("LabelTime", game.clock);
		game.containerUp = Obj("ContainerUp", t).transform;
		game.infoSandwich = Obj("InfoSandwich", game.containerUp).transform;
		game.containerDown = Obj("ContainerDown", t).transform;
		// Unlike most of the minigames here, this pause button stays at its parent's origin.
		Button(game, "ButtonPause");

		// The prefabs, outside the scene's view.
		Transform prefabs = Obj("Prefabs", t, false).transform;
		game.labelPenalty = Label("LabelPenalty", prefabs).transform;
		game.sandwichTable = Obj("SandwichTable", prefabs).transform;
		Sprite("Sprite Table", game.sandwichTable, "table");
		string[] parts = { "PaoBase", "Queijo", "Rosbife", "Tomate", "PaoTopo" };
		// Both arrays are indexed like parts, from the bottom bread at 0 to the top bread at 4.
		game.sandwichInfoParts = new Transform[5];
		game.sandwichParts = new Transform[5];
		for (int i = 0; i < 5; i++)
		{
			game.sandwichInfoParts[i] = Sprite("Info" + parts[i], prefabs, "info-" + parts[i]).transform;
			game.sandwichParts[i] = Sprite(parts[i], prefabs, parts[i]).transform;
			GameObject button = Obj("Button" + parts[i], game.containerDown);
			button.AddComponent<UISprite>().spriteName = "button-" + parts[i];
			button.AddComponent<BoxCollider>();
			button.AddComponent<UIButton>();
			// Each button carries its part's index i, which matches that part's slot in
			// sandwichParts and sandwichInfoParts. For example, ButtonTomate gets id 3.
			button.AddComponent<ButtonBauru>().id = i;
		}
		return game;
	}
}

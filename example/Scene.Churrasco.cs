using UnityEngine;

public static partial class Scene
{
	static MinigameChurrasco BuildChurrasco(Transform parent)
	{
		MinigameChurrasco game = Minigame<MinigameChurrasco>(parent);
		game.minigameId = 7;
		game.dialogue = Script(7);
		Transform t = game.transform;
		game.labelScore = Label("LabelScore", t);
		game.labelGoal = Label("LabelGoal", t);
		Button(game, "ButtonPause").transform.localPosition = At(850, 450);

		// The meat: the knife starts at its left end (x 0) and passes five guide lines 200 apart.
		game.containerMid = Sprite("Meat", t).transform;
		game.containerMid.localPosition = At(-600, -100);
		game.knife = Sprite("Knife", game.containerMid).transform;
		game.cutEffect = Sprite("CutEffect", game.knife);
		game.spriteLines = new UISprite[5];
		for (int i = 0; i < 5; i++)
		{
			game.spriteLines[i] = Sprite("Line" + (i + 1), game.containerMid, "line");
			game.spriteLines[i].transform.localPosition = At(200 * (i + 1), 0);
		}

		game.spriteCut = Sprite("Cut", t).transform;
		game.spriteCut.gameObject.SetActive(false);
		game.labelPoints = Label("LabelPoints", t).transform;
		game.labelPoints.gameObject.SetActive(false);
		// One colour for each distance band (100, 70, 50), then one for a far cut.
		game.scoreColors = new[] { new Color(0.2f, 0.8f, 0.2f), new Color(0.9f, 0.8f, 0.1f), new Color(1f, 0.5f, 0.1f), new Color(0.9f, 0.1f, 0.1f) };
		return game;
	}
}

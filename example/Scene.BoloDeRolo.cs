/*
 * Sets up minigame 5: score and goal, the asked thickness, the remaining cuts with ten mark
 * sprites, the roll with its end piece and cursor, and a hidden slice animation and right/wrong
 * label with their two colours.
 */
using UnityEngine;

public static partial class Scene
{
	static MinigameBoloDeRolo BuildBoloDeRolo(Transform parent)
	{
		MinigameBoloDeRolo game = Minigame<MinigameBoloDeRolo>(parent);
		Transform t = game.transform;
		game.minigameId = 5;
		game.dialogue = Script(5);
		game.labelScore = Label("Score", t);
		game.labelGoal = Label("Goal", t);
		game.labelsThickness = Obj("Thickness", t).transform;
		game.labelThickness = Label("Asked", game.labelsThickness);
		game.labelsRemaining = Obj("Remaining", t).transform;
		game.labelRemainingCuts = Label("Cuts", game.labelsRemaining);
		// There are ten marks, all under the remaining-cuts parent and all drawn with the same cut
		// art.
		game.spritesCut = new UISprite[10];
		for (int i = 0; i < 10; i++)
			game.spritesCut[i] = Sprite("Mark" + i, game.labelsRemaining, "Bolo-Cut");
		game.boloParent = Obj("Bolo", t).transform;
		game.boloParent.localPosition = At(-260, -100);
		// The roll is 520 wide, so ten of the thickest cuts still leave a piece.
		game.spriteBolo = Sprite("Roll", game.boloParent, "Bolo");
		game.spriteBolo.width = 520;
		game.spriteEnd = Sprite("End", game.boloParent, "Bolo-End");
		// The cursor hangs under the end sprite, so it moves with the roll's end.
		game.cursor = Obj("Cursor", game.spriteEnd.transform).transform;
		game.spriteLeftCursor = Sprite("LeftCursor", game.cursor, "Cursor").transform;
		UISprite slice = Sprite("Slice", t);
		slice.gameObject.AddComponent<UISpriteAnimation>();
		// The slice and the right/wrong label start inactive, so neither is listed nor touched
		// before the minigame turns it on.
		slice.gameObject.SetActive(false);
		game.spriteSlice = slice.transform;
		game.labelRightWrong = Label("RightWrong", t).transform;
		game.labelRightWrong.gameObject.SetActive(false);
		game.colorRight = new Color(0, 0.7f, 0);
		game.colorWrong = new Color(0.9f, 0, 0);
		Button(game, "ButtonPause");
		return game;
	}
}

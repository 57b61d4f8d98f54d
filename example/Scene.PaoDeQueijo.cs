/*
 * Sets up minigame 8: a score that starts at 0, goal, time, clock, grams and temperature, an upper
 * container for orders, a lower container of three trays, hidden order and result labels, an
 * inactive bread prefab, and four buttons.
 */
using UnityEngine;

public static partial class Scene
{
	static MinigamePaoDeQueijo BuildPaoDeQueijo(Transform parent)
	{
		MinigamePaoDeQueijo game = Minigame<MinigamePaoDeQueijo>(parent);
		game.minigameId = 8;
		game.dialogue = Script(8);
		Transform t = game.transform;
		// The score starts with the text 0, so Show lists it at once, while labels that start
		// empty are skipped.
		game.labelScore = Label("LabelScore", t, "0");
		game.labelGoal = Label("LabelGoal", t);
		game.labelTime = Label("LabelTime", t);
		game.spriteClock = Sprite("Clock", t);
		game.clock = game.spriteClock.transform;
		game.labelGrams = Label("LabelGrams", t);
		game.spriteTemperature = Sprite("Temperature", t);
		game.colorRight = new Color(0.2f, 0.7f, 0.2f);
		game.colorWrong = new Color(0.8f, 0.1f, 0.1f);

		game.containerUp = Obj("ContainerUp", t).transform;
		game.containerUp.localPosition = At(-960, 330);
		// There are three order slots, 350 apart along x.
		game.ordersPositions = new[] { new Vector2(300, 0), new Vector2(650, 0), new Vector2(1000, 0) };
		game.labelOrder = Label("LabelOrder", t).transform;
		game.labelOrder.gameObject.SetActive(false);

		game.containerDown = Obj("ContainerDown", t).transform;
		game.containerDown.localPosition = At(-960, -250);
		game.trays = new Transform[3];
		for (int i = 0; i < 3; i++)
			game.trays[i] = Sprite("Tray" + i, game.containerDown, "tray").transform;
		game.labelResult = Label("LabelResult", t);
		game.labelResult.gameObject.SetActive(false);

		// The bread prefab is inactive and kept by its transform, and it carries both a baked
		// sprite and a raw one.
		PaoDeQueijo pao = Obj("PaoDeQueijo", t, false).AddComponent<PaoDeQueijo>();
		pao.cachedTransform = pao.transform;
		pao.sprite = Sprite("Sprite", pao.transform, "pao-de-queijo");
		pao.spriteCru = Sprite("SpriteCru", pao.transform, "pao-de-queijo-cru");
		game.paoDeQueijo = pao.transform;

		game.buttonAddPao = Button(game, "ButtonAddPao");
		// ButtonBake is kept as buttonAdvance but still calls the handler named ButtonBake.
		// ButtonDeliver and ButtonPause are not stored.
		game.buttonAdvance = Button(game, "ButtonBake");
		Button(game, "ButtonDeliver");
		Button(game, "ButtonPause");
		return game;
	}
}

/*
 * Sets up minigame 6: labels, five result colours, ready and pause buttons, the plate with its
 * centre, three model plates built from number lists, and six draggable ingredient buttons.
 * Ingredient ids index names both in the models and in the buttons, so id k in a model and button
 * k mean the same ingredient.
 */
using UnityEngine;

public static partial class Scene
{
	static MinigameCaribeu BuildCaribeu(Transform parent)
	{
		MinigameCaribeu game = Minigame<MinigameCaribeu>(parent);
		game.minigameId = 6;
		game.dialogue = Script(6);
		Transform t = game.transform;
		game.labelScore = Label("LabelScore", t);
		game.labelGoal = Label("LabelGoal", t);
		game.labelTimer = Label("LabelTimer", t);
		game.scoreParent = Obj("ScoreParent", t).transform;
		game.scoreParent.localPosition = At(300, 250);
		game.labelResultDish = Label("LabelResultDish", t).transform;
		game.labelResultDish.gameObject.SetActive(false);
		// There are five colours, running from excellent down to a miss.
		game.colorExcelent = new Color(0, 0.8f, 0);
		game.colorGood = new Color(0.6f, 0.8f, 0);
		game.colorBad = new Color(1, 0.6f, 0);
		game.colorWrong = new Color(1, 0, 0);
		game.colorMiss = new Color(0.5f, 0, 0);
		game.buttonReady = Button(game, "ButtonReady");
		game.buttonReady.transform.localPosition = At(750, -150);
		Button(game, "ButtonPause").transform.localPosition = At(880, 480);

		// The plate; the ingredients laid on it are placed from its centre, as the models' are.
		game.dish = Sprite("Prato", t).transform;
		game.dish.localPosition = At(300, -50);
		// The centre starts at the plate's origin, the point from which laid ingredients are
		// placed.
		game.dishCenter = Obj("Centro", game.dish).transform;

		// Each model: an ingredient's id and its place, three numbers each.
		string[] names = { "Mandioca", "CarneSeca", "Tomate", "Cebola", "CheiroVerde", "Pimenta" };
		// Model 0 reads as three triples: Mandioca at (-80, 0), CarneSeca at (70, 30) and
		// CheiroVerde at (0, -90). Each list's length has to be a multiple of three, or the last
		// read runs past its end.
		int[][] models = {
			new[] { 0, -80, 0, 1, 70, 30, 4, 0, -90 },
			new[] { 0, 0, 60, 2, -90, -40, 3, 90, -40, 5, 0, -110 },
			new[] { 1, -60, 60, 0, 60, 60, 2, 0, -80, 4, 0, 0 },
		};
		game.dishes = new Transform[models.Length];
		for (int i = 0; i < models.Length; i++)
		{
			// All three models share the spot (-500, 200).
			game.dishes[i] = Sprite("Modelo" + i, t, "Prato").transform;
			game.dishes[i].localPosition = At(-500, 200);
			Transform ingredientes = Obj("Ingredientes", game.dishes[i]).transform;
			// k steps by three to read id, x and y. Each sprite is named by its id plus the
			// ingredient, as in 2Tomate, and drawn with that ingredient's art.
			for (int k = 0; k < models[i].Length; k += 3)
				Sprite(models[i][k] + names[models[i][k]], ingredientes, names[models[i][k]]).transform.localPosition = At(models[i][k + 1], models[i][k + 2]);
		}

		// The ingredient buttons along the bottom, each with its drag on it.
		game.buttonsIngredients = new Transform[names.Length];
		game.ingredientesDrag = new DragIngredient[names.Length];
		for (int i = 0; i < names.Length; i++)
		{
			game.buttonsIngredients[i] = Sprite("Botao" + names[i], t).transform;
			// The buttons run left to right, 200 apart, so button 5, Pimenta, sits at x 250.
			game.buttonsIngredients[i].localPosition = At(-750 + 200 * i, -420);
			UISprite sprite = Sprite(names[i], game.buttonsIngredients[i]);
			// The collider and DragIngredient sit on the inner sprite named after the ingredient,
			// so that is the object a drag command names to reach the handler.
			sprite.gameObject.AddComponent<BoxCollider>();
			game.ingredientesDrag[i] = sprite.gameObject.AddComponent<DragIngredient>();
			game.ingredientesDrag[i].index = i;
			game.ingredientesDrag[i].minimumDistanceDish = 250;
		}
		return game;
	}
}

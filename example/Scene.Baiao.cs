/*
 * Sets up minigame 3: score and goal labels, a pause button, a spawn point at the left, a pan with
 * physics and contact handlers above a floor collider, ten item prefabs and a chef balloon prefab.
 * The prefabs sit under an inactive Prefabs object, so they stay off screen and out of Find's
 * reach. The minigame keeps them only by reference, through items and balloonChefBaiao.
 */
using UnityEngine;

public static partial class Scene
{
	static MinigameBaiaoDeDois BuildBaiaoDeDois(Transform parent)
	{
		MinigameBaiaoDeDois game = Minigame<MinigameBaiaoDeDois>(parent);
		game.minigameId = 3;
		game.dialogue = Script(3);
		Transform t = game.transform;
		game.labelScore = Label("Score", t);
		game.labelGoal = Label("Goal", t);
		Button(game, "ButtonPause").transform.localPosition = At(880, 460);
		game.itemsParent = Obj("Items", t).transform;
		game.spawnPosition = Obj("Spawn", t).transform;
		game.spawnPosition.localPosition = At(-900, 0);
		// World units a second (1 = 540 px): each lands near the middle of the pan's reach.
		game.lauchesPower = new[] { new Vector2(1, 1.8f), new Vector2(1.5f, 1.5f), new Vector2(2, 1.2f) };
		game.moveSpeed = 2;

		UISprite pan = Sprite("Pan", t);
		pan.transform.localPosition = At(0, -400);
		game.pan = pan.transform;
		game.panRigidbody = pan.gameObject.AddComponent<Rigidbody>();
		// Because the pan's body ignores gravity, it is not pulled down onto the floor collider
		// below it.
		game.panRigidbody.useGravity = false;
		pan.gameObject.AddComponent<BoxCollider>();
		pan.gameObject.AddComponent<CollisionPan>();
		// TriggerPan is handed the minigame it belongs to. A trigger or collide command naming Pan
		// reaches these handlers through SendMessage.
		pan.gameObject.AddComponent<TriggerPan>().minigameBaiao = game;
		GameObject floor = Obj("Floor", t);
		floor.transform.localPosition = At(0, -540);
		floor.AddComponent<BoxCollider>();
		floor.AddComponent<CollisionFloorBaiao>();

		// Items 0-4 go in the pan, 5-9 don't.
		Transform prefabs = Obj("Prefabs", t, false).transform;
		string[] items = { "Arroz", "Feijao", "Queijo", "Manteiga", "Carne", "Chocolate", "Morango", "Banana", "Sorvete", "Pirulito" };
		game.items = new Transform[items.Length];
		for (int i = 0; i < items.Length; i++)
		{
			game.items[i] = Sprite(items[i], prefabs).transform;
			// The items get no useGravity setting, unlike the pan, so they keep the Rigidbody's
			// default.
			game.items[i].gameObject.AddComponent<Rigidbody>();
			game.items[i].gameObject.AddComponent<BoxCollider>();
		}

		// The balloon's widget, background, start sprite and text label are wired here, so the
		// minigame needs only the transform it gets in balloonChefBaiao.
		BalloonChefBaiao balloon = Obj("BalloonBaiao", prefabs).AddComponent<BalloonChefBaiao>();
		balloon.widget = balloon.gameObject.AddComponent<UIWidget>();
		balloon.spriteBackground = Sprite("Background", balloon.transform);
		balloon.spriteBalloonStart = Sprite("BalloonStart", balloon.transform);
		balloon.labelCorrectIncorrect = Label("Text", balloon.transform);
		game.balloonChefBaiao = balloon.transform;
		game.balloonParent = Obj("Balloons", t).transform;
		game.balloonParent.localPosition = At(-650, 300);
		return game;
	}
}

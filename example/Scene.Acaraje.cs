using UnityEngine;

public static partial class Scene
{
	static MinigameAcaraje BuildAcaraje(Transform parent)
	{
		MinigameAcaraje game = Minigame<MinigameAcaraje>(parent);
		game.minigameId = 1;
		game.dialogue = Script(1);
		return game;
	}
}

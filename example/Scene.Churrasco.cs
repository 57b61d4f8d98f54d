using UnityEngine;

public static partial class Scene
{
	static MinigameChurrasco BuildChurrasco(Transform parent)
	{
		MinigameChurrasco game = Minigame<MinigameChurrasco>(parent);
		game.minigameId = 7;
		game.dialogue = Script(7);
		return game;
	}
}

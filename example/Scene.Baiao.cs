using UnityEngine;

public static partial class Scene
{
	static MinigameBaiaoDeDois BuildBaiaoDeDois(Transform parent)
	{
		MinigameBaiaoDeDois game = Minigame<MinigameBaiaoDeDois>(parent);
		game.minigameId = 3;
		game.dialogue = Script(3);
		return game;
	}
}

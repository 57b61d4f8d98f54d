using UnityEngine;

public static partial class Scene
{
	static MinigameTucunare BuildTucunare(Transform parent)
	{
		MinigameTucunare game = Minigame<MinigameTucunare>(parent);
		game.minigameId = 9;
		game.dialogue = Script(9);
		return game;
	}
}

using UnityEngine;

public static partial class Scene
{
	static MinigameBauru BuildBauru(Transform parent)
	{
		MinigameBauru game = Minigame<MinigameBauru>(parent);
		game.minigameId = 4;
		game.dialogue = Script(4);
		return game;
	}
}

using UnityEngine;

public static partial class Scene
{
	static MinigameBoloDeRolo BuildBoloDeRolo(Transform parent)
	{
		MinigameBoloDeRolo game = Minigame<MinigameBoloDeRolo>(parent);
		game.minigameId = 5;
		game.dialogue = Script(5);
		return game;
	}
}

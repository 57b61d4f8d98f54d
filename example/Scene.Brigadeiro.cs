using UnityEngine;

public static partial class Scene
{
	static MinigameBrigadeiro BuildBrigadeiro(Transform parent)
	{
		MinigameBrigadeiro game = Minigame<MinigameBrigadeiro>(parent);
		game.minigameId = 2;
		game.dialogue = Script(2);
		return game;
	}
}

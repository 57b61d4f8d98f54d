using UnityEngine;

public static partial class Scene
{
	static MinigamePaoDeQueijo BuildPaoDeQueijo(Transform parent)
	{
		MinigamePaoDeQueijo game = Minigame<MinigamePaoDeQueijo>(parent);
		game.minigameId = 8;
		game.dialogue = Script(8);
		return game;
	}
}

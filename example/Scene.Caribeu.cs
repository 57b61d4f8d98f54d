using UnityEngine;

public static partial class Scene
{
	static MinigameCaribeu BuildCaribeu(Transform parent)
	{
		MinigameCaribeu game = Minigame<MinigameCaribeu>(parent);
		game.minigameId = 6;
		game.dialogue = Script(6);
		return game;
	}
}

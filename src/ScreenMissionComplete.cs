using UnityEngine;

public class ScreenMissionComplete : MonoBehaviour, IScreen
{
	public void Set(int minigameId, int score, int highscore, bool hasScoreBefore, bool hasNewHighscore)
	{
	}

	public void Show()
	{
	}

	public void Hide()
	{
	}

	public void Back()
	{
	}
}

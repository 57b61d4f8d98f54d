using UnityEngine;

public class ScreenMissionFail : MonoBehaviour, IScreen
{
	public void Set(int score, int goal, string message)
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

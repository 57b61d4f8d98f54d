using UnityEngine;

public class ScreenMissionFail : MonoBehaviour, IScreen
{
	public UILabel labelScore, labelGoal, labelMessage;

	/// <summary>
	/// An empty message leaves the message label empty.
	/// </summary>
	public void Set(int score, int goal, string message)
	{
		labelScore.text = string.Format(Localization.Get("Score"), score);
		labelGoal.text = string.Format(Localization.Get("Goal"), goal);
		labelMessage.text = message;
	}

	public void Show()
	{
		gameObject.SetActive(true);
	}

	public void Hide()
	{
		gameObject.SetActive(false);
	}

	public void Back()
	{
		ButtonMap();
	}

	public void ButtonRetry()
	{
		ScreenManager.Instance.Hide(this);
		ScreenManager.Instance.currentMinigame.Restart();
	}

	public void ButtonMap()
	{
		ScreenManager.Instance.screenMap.ShowFromMinigame(this);
	}
}

using UnityEngine;

public class ScreenMissionFail : ScreenMissionEnd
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
}

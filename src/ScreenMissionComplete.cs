using UnityEngine;

public class ScreenMissionComplete : ScreenMissionEnd
{
	public UILabel labelDish, labelScore, labelHighscore, labelNewRecord;

	/// <summary>
	/// The new-record mark shows only when this score is the new record.
	/// </summary>
	public void Set(int minigameId, int score, int highscore, bool hasScoreBefore, bool hasNewHighscore)
	{
		labelDish.text = Localization.Get("Dish" + minigameId);
		labelScore.text = string.Format(Localization.Get("Score"), score);
		labelHighscore.text = string.Format(Localization.Get("Record"), highscore);
		labelNewRecord.text = Localization.Get("NewRecord");
		labelNewRecord.gameObject.SetActive(hasNewHighscore);
	}
}

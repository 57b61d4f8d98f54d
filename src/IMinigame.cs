/// <summary>
/// What the dialogue, tutorial, pause screen and ScreenManager tell the running minigame.
/// </summary>
public interface IMinigame
{
	void DialogueEnd();
	void TutorialEnd();
	void ClickedContinue();
	void ClickedBackToMenu();
	void Restart();
	void UpdateLanguage();
}

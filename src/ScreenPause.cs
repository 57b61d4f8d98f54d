/*
 * Pause overlay. It fades in on unscaled time. From it, the player can continue, restart, or leave
 * for the map through the current minigame's IMinigame calls.
 */
using UnityEngine;
using DG.Tweening;

public class ScreenPause : MonoBehaviour, IScreen
{
	public UIWidget widget;

	/// <summary>
	/// Opens while Time.timeScale is 0, so the fade runs on unscaled time.
	/// </summary>
	public void Show()
	{
		gameObject.SetActive(true);
		widget.alpha = 0;
		widget.DOFade(1, 0.3f).SetUpdate(true);
	}

	public void Hide()
	{
		gameObject.SetActive(false);
	}

	public void Back()
	{
		ButtonContinue();
	}

	public void ButtonContinue()
	{
		// The overlay is closed first, and then the minigame resumes.
		ScreenManager.Instance.Hide(this);
		ScreenManager.Instance.currentMinigame.ClickedContinue();
	}

	public void ButtonRestart()
	{
		ScreenManager.Instance.Hide(this);
		ScreenManager.Instance.currentMinigame.Restart();
	}

	public void ButtonMap()
	{
		// The minigame stops its own work first. Time.timeScale is then restored from the pause's
		// 0 before the map opens.
		ScreenManager.Instance.currentMinigame.ClickedBackToMenu();
		Time.timeScale = 1;
		ScreenManager.Instance.screenMap.ShowFromMinigame(this);
	}
}

/*
 * Main menu screen: after the first frame it places the title and buttons at their start positions
 * and starts the menu music. Show and Hide run the open and hide animations, whose ends clear
 * ScreenManager's Animating flag. Buttons are ignored while a screen animates; Play goes through
 * Show, while Options and Credits go through ShowUpon.
 */
using DG.Tweening;
using UnityEngine;
using System.Collections;

public partial class ScreenMainMenu : MonoBehaviour, IScreen {
	public Transform content;
	public Transform title;
	public UITexture textureBackground;
	public Transform buttonPlay;
	public Transform buttonOptions;
	public Transform buttonCredits;
	private float positionCredits;

	private IEnumerator Start() {
		// The credits button's x is read only after the first frame ends, and its start position
		// is then offset 150 to the right of it.
		yield return new WaitForEndOfFrame();
		positionCredits = buttonCredits.localPosition.x;
		title.SetLocalPositionY(600f);
		buttonPlay.SetLocalPositionY(-80f);
		buttonOptions.SetLocalPositionY(-190f);
		buttonCredits.SetLocalPositionX(positionCredits + 150f);
		
		// Start Music
		SoundManager.Play(AudioFiles.Instance.musicMenu, true);
		SoundManager.SetCrossDuration(0f);
	}

	public void Show() {
		gameObject.SetActive(true);
		AnimateOpen();
	}

	public void Hide() {
		AnimateHide();
	}
	
	public void Back() {
		// Back asks for confirmation; the popup gets this object and the method name ConfirmQuit,
		// which quits the application.
		ScreenPopup.Instance.ShowPopupYesNo(gameObject, "Advice", "QuitMessage", "ConfirmQuit");
	}

	void EndShow() {
		ScreenManager.Instance.Animating = false;
	}
	
	void EndHide() {
		gameObject.SetActive(false);
		ScreenManager.Instance.Animating = false;
	}
	
	public void ButtonPlay()
	{
		if (!ScreenManager.Instance.Animating)
		{
			ScreenManager.Instance.Show(ScreenManager.Instance.screenMap);
		}
	}
	
	public void ButtonOptions()
	{
		if (!ScreenManager.Instance.Animating)
		{
			ScreenManager.Instance.ShowUpon(ScreenManager.Instance.screenOptions);
		}
	}

	public void ButtonCredits()
	{
		if (!ScreenManager.Instance.Animating)
		{
			ScreenManager.Instance.ShowUpon(ScreenManager.Instance.screenCredits);
		}
	}

	void ConfirmQuit() {
		Application.Quit();
	}
}

/*
 * Options screen. Each button flips one setting, stores it and redraws every label through
 * UpdateTexts. The language button also tells ScreenManager, so that other screens can follow.
 */
using UnityEngine;

public class ScreenOptions : MonoBehaviour, IScreen
{
	public UILabel labelTitle, labelMusic, labelSound, labelLanguage;

	public void Show()
	{
		gameObject.SetActive(true);
		// The texts are refreshed on each show, since the language can change while the screen is
		// closed.
		UpdateTexts();
	}

	public void Hide()
	{
		gameObject.SetActive(false);
	}

	public void Back()
	{
		ButtonClose();
	}

	public void ButtonClose()
	{
		ScreenManager.Instance.Hide(this);
	}

	public void ButtonMusic()
	{
		// Flipping the setting is followed by a redraw, so the On/Off text follows the new state.
		SaveManager.Instance.Music = !SaveManager.Instance.Music;
		UpdateTexts();
	}

	public void ButtonSound()
	{
		SaveManager.Instance.Sound = !SaveManager.Instance.Sound;
		UpdateTexts();
	}

	public void ButtonLanguage()
	{
		// Only two languages alternate; any other current value switches to Portuguese.
		Localization.language = Localization.language == "Portuguese" ? "English" : "Portuguese";
		// The choice is saved under the "Language" key in PlayerPrefs.
		PlayerPrefs.SetString("Language", Localization.language);
		// The manager is told before this screen redraws, so the change reaches screens beyond
		// this one.
		ScreenManager.Instance.LanguageChanged();
		UpdateTexts();
	}

	/// <summary>
	/// Each option's name and state in the current language, e.g. "Music: On".
	/// </summary>
	void UpdateTexts()
	{
		labelTitle.text = Localization.Get("Options");
		labelMusic.text = Localization.Get("Music") + ": " + Localization.Get(SaveManager.Instance.Music ? "On" : "Off");
		labelSound.text = Localization.Get("Sound") + ": " + Localization.Get(SaveManager.Instance.Sound ? "On" : "Off");
		labelLanguage.text = Localization.Get("Language") + ": " + Localization.Get("LanguageName");
	}
}

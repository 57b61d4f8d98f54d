/*
 * Checks the main menu from a fresh start: Play refused during the opening animation, Options and
 * Credits opening over the menu and closing with a button or Escape, the quit prompt, and music,
 * sound and language settings that persist across Restart.
 */
using Xunit;

public class MenuTests
{
	static Play Menu()
	{
		Play play = new Play();
		// Five seconds let the opening animation finish before any tap.
		play.Do("wait 5");
		return play;
	}

	[Fact]
	public void PlayIsRefusedWhileTheMenuAnimatesAndAcceptedAfter()
	{
		Play play = new Play();
		// At 4.4 s Play is ignored; at 4.9 s it opens the map.
		Assert.Contains("screens: ScreenMainMenu\n", play.Do("wait 4.4", "tap ButtonPlay", "show"));
		Assert.StartsWith("screens: ScreenMap\n", play.Do("wait 0.5", "tap ButtonPlay", "show"));
	}

	[Fact]
	public void OptionsAndCreditsOpenOverTheMenuAndClose()
	{
		Play play = Menu();
		Assert.StartsWith("screens: ScreenMainMenu, ScreenOptions\n", play.Do("tap ButtonOptions", "show"));
		Assert.StartsWith("screens: ScreenMainMenu\n", play.Do("tap ScreenOptions/ButtonClose", "show"));
		// Escape closes Options just as its Close button does.
		play.Do("tap ButtonOptions", "key Escape");
		Assert.StartsWith("screens: ScreenMainMenu, ScreenCredits\n", play.Do("tap ButtonCredits", "wait 1", "show"));
		Assert.Equal("open http://www.purple-planet.com", play.Do("tap ButtonPurple"));
		Assert.StartsWith("screens: ScreenMainMenu\n", play.Do("tap ScreenCredits/ButtonClose", "wait 1", "show"));
		// Escape closes Credits too; the waits let each opening and closing finish.
		Assert.StartsWith("screens: ScreenMainMenu\n", play.Do("tap ButtonCredits", "wait 1", "key Escape", "wait 1", "show"));
	}

	[Fact]
	public void EscapeOnTheMenuAsksToQuit()
	{
		Play play = Menu();
		string shown = play.Do("key Escape", "show");
		Assert.Contains("screens: ScreenMainMenu, ScreenPopup\n", shown);
		Assert.Contains("Message: Do you want to quit the game?", shown);
		Assert.StartsWith("screens: ScreenMainMenu\n", play.Do("tap ButtonNo", "show"));
		// Yes on the quit prompt prints quit.
		Assert.Equal("quit", play.Do("key Escape", "tap ButtonYes"));
	}

	[Fact]
	public void MusicAndSoundOffStayOffAtTheNextStart()
	{
		Play play = Menu();
		// With music off, the menu music is set to volume 0.
		Assert.Contains("music menu at volume 0", play.Do("tap ButtonOptions", "tap ButtonMusic", "tap ButtonSound"));
		play = play.Restart();
		string shown = play.Do("wait 5", "tap ButtonOptions", "show");
		// Lines holds everything since the restart, so the music started before the wait is
		// included.
		Assert.Contains("sound music menu volume 0", string.Join("\n", play.Lines));
		Assert.Contains("ButtonMusic/Label: Music: Off", shown);
		Assert.Contains("ButtonSound/Label: Sound: Off", shown);
	}

	[Fact]
	public void LanguageSwitchChangesTheTextsAndStays()
	{
		Play play = Menu();
		play.Do("tap ButtonOptions");
		// Starting in Portuguese, one tap switches to English, so the next tap always lands on
		// Portuguese.
		if (Localization.language == "Portuguese") play.Do("tap ButtonLanguage");
		Assert.Contains("Title: Opções", play.Do("tap ButtonLanguage", "show"));
		// After Restart the language is still Portuguese.
		Assert.Contains("ButtonLanguage/Label: Idioma: Português", play.Restart().Do("wait 5", "tap ButtonOptions", "show"));
	}
}

/*
 * Checks the start: scene loading before the menu music at volume 1, no screen open during the
 * first second, and the saved language taking precedence over the system one.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class StartTests
{
	[Fact]
	public void StartLoadsTheGameAndOpensTheMainMenu()
	{
		Play play = new Play();
		play.Do("wait 1");
		// One second in, no screen is open and Escape opens none.
		Assert.Equal("screens: ", play.Do("key Escape", "show").Split('\n')[0]);
		string shown = play.Do("wait 4", "show");
		// (?s) lets the dot span lines, so the scene load must print before the menu music.
		Assert.Matches("(?s)scene 1 loaded.*sound music menu volume 1", string.Join("\n", play.Lines));
		Assert.Contains("screens: ScreenMainMenu", shown);
	}

	[Fact]
	public void SavedLanguageWinsOverTheSystemLanguage()
	{
		string prefs = Path.GetTempFileName();
		File.WriteAllText(prefs, "Language=Portuguese\n");
		new Play(prefs).Do("wait 0.1");
		Assert.Equal("Portuguese", Localization.language);
		// Emptied prefs fall back to the system language.
		File.WriteAllText(prefs, "");
		new Play(prefs).Do("wait 0.1");
		Assert.Equal(Application.systemLanguage == SystemLanguage.Portuguese ? "Portuguese" : "English", Localization.language);
	}
}

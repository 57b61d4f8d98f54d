using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A game started as the start starts it, with its own PlayerPrefs file, driven by the start's
/// commands; what it prints is kept.
/// </summary>
public class Play
{
	public readonly List<string> Lines = new List<string>();
	public readonly string Prefs;

	public Play(string prefs = null)
	{
		Prefs = prefs ?? Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".prefs");
		Engine.Output = Lines.Add;
		Scene.Start(Prefs);
	}

	/// <summary>Runs the commands; returns what they printed.</summary>
	public string Do(params string[] commands)
	{
		int from = Lines.Count;
		foreach (string command in commands) Commands.Execute(command);
		return string.Join("\n", Lines.GetRange(from, Lines.Count - from));
	}

	/// <summary>From the main menu into a minigame (its ScreenManager field's name, e.g.
	/// "minigameAcaraje"), as a user: Play, the dish's pin, the recipe's Play, Skip All on the
	/// dialogue when it shows and skip on the tutorial; returns with its game running.</summary>
	public T EnterMinigame<T>(string field) where T : MonoBehaviour
	{
		Do("wait 6", "tap ButtonPlay", "wait 1");
		T game = (T)typeof(ScreenManager).GetField(field).GetValue(ScreenManager.Instance);
		Do("tap Pin" + typeof(T).GetField("minigameId").GetValue(game), "tap ScreenRecipe/ButtonPlay", "wait 3.5");
		if (Commands.Find("ButtonSkipAll") != null) Do("tap ButtonSkipAll");
		Do("tap ButtonSkipTutorial", "wait 2.2");
		return game;
	}

	/// <summary>A new start on the same PlayerPrefs file.</summary>
	public Play Restart() { return new Play(Prefs); }
}

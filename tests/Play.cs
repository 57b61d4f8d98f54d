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
	/// "minigameAcaraje"), past its dialogue and tutorial, with its game running.</summary>
	public T EnterMinigame<T>(string field) where T : MonoBehaviour
	{
		Do("wait 5");
		ScreenManager sm = ScreenManager.Instance;
		T game = (T)typeof(ScreenManager).GetField(field).GetValue(sm);
		sm.currentMinigame = (IMinigame)game;
		sm.gameScreenGameObj.SetActive(true);
		sm.Show((IScreen)game);
		Do("wait 3");
		((IMinigame)game).TutorialEnd();
		Do("wait 1.5");
		return game;
	}

	/// <summary>A new start on the same PlayerPrefs file.</summary>
	public Play Restart() { return new Play(Prefs); }
}

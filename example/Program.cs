using System;
using UnityEngine;

/// <summary>
/// The start: builds the scenes, runs the game and takes typed commands (see README.md).
/// The PlayerPrefs file is the first argument, else GAME_PREFS, else playerprefs.txt.
/// </summary>
public static class Program
{
	public static int Main(string[] args)
	{
		string prefs = args.Length > 0 ? args[0] : Environment.GetEnvironmentVariable("GAME_PREFS") ?? "playerprefs.txt";
		Scene.Start(prefs);
		string line;
		while (!Application.hasQuit && (line = Console.ReadLine()) != null)
			Commands.Execute(line);
		return 0;
	}
}

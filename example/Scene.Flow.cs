using System.Collections.Generic;
using UnityEngine;

public static partial class Scene
{
	static ScreenMap BuildMap()
	{
		return Obj("ScreenMap", Root, false).AddComponent<ScreenMap>();
	}

	static ScreenRecipe BuildRecipe()
	{
		return Obj("ScreenRecipe", Root, false).AddComponent<ScreenRecipe>();
	}

	static ScreenPause BuildPause()
	{
		return Obj("ScreenPause", Root, false).AddComponent<ScreenPause>();
	}

	static ScreenMissionComplete BuildMissionComplete()
	{
		return Obj("ScreenMissionComplete", Root, false).AddComponent<ScreenMissionComplete>();
	}

	static ScreenMissionFail BuildMissionFail()
	{
		return Obj("ScreenMissionFail", Root, false).AddComponent<ScreenMissionFail>();
	}

	static void BuildDialogue()
	{
		Dialogue dialogue = Obj("Dialogue", Root).AddComponent<Dialogue>();
		dialogue.content = Obj("Content", dialogue.transform, false);
		dialogue.spriteBlackMask = Sprite("BlackMask", dialogue.transform);
		dialogue.labelTextChef = Label("TextChef", dialogue.content.transform);
		dialogue.labelTextPlayer = Label("TextPlayer", dialogue.content.transform);
		dialogue.chef = Obj("Chef", dialogue.content.transform).transform;
		dialogue.player = Obj("Player", dialogue.content.transform).transform;
		dialogue.speechBalloonChef = Obj("BalloonChef", dialogue.content.transform).transform;
		dialogue.speechBalloonPlayer = Obj("BalloonPlayer", dialogue.content.transform).transform;
	}

	static void BuildTutorial()
	{
		Tutorial tutorial = Obj("Tutorial", Root).AddComponent<Tutorial>();
		tutorial.content = Obj("Content", tutorial.transform, false);
	}

	/// <summary>Minigame id's dialogue script: who speaks each line.</summary>
	static List<Dialogue.SpeechPerson> Script(int minigameId)
	{
		return new List<Dialogue.SpeechPerson> { Dialogue.SpeechPerson.Chef, Dialogue.SpeechPerson.Player };
	}
}

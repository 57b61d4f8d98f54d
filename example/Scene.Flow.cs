/*
 * Builds the flow screens under Root, namely map, recipe, pause, mission complete and mission
 * fail, plus the dialogue and tutorial overlays, and gives each minigame its speaker script. Each
 * screen starts inactive, and its builder returns the component for a ScreenManager field. The
 * dialogue and tutorial objects start active but keep their content inactive, and nothing stores
 * them. Buttons come from Button and are named after the method they call on their screen.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static partial class Scene
{
	static ScreenMap BuildMap()
	{
		ScreenMap map = Obj("ScreenMap", Root, false).AddComponent<ScreenMap>();
		// The dishes by minigame id: Bahia, Rio de Janeiro, Ceará, São Paulo, Pernambuco,
		// Mato Grosso do Sul, Rio Grande do Sul, Minas Gerais, Amazonas.
		float[] xy = { 250, 0, 220, -280, 350, 250, 50, -300, 450, 150, -100, -200, -50, -450, 150, -150, -350, 250 };
		// Ids run from 1 to 9, and dish i takes its map position from xy[2i-2] and xy[2i-1], so
		// dish 3 lands at (350, 250). Names, states and descriptions are the id appended to fixed
		// words, as in Dish3.
		map.comidas = Enumerable.Range(1, 9).Select(i => new Comida { id = i, nome = "Dish" + i, nomeEstado = "State" + i,
			descricao = "Desc" + i, mapPosition = new Vector2(xy[2 * i - 2], xy[2 * i - 1]) }).ToList();
		// The pin is a single inactive object under the map with its own collider, button and
		// PinMap. No onClick handler is added to it here.
		map.pin = Obj("Pin", map.transform, false);
		map.pin.AddComponent<UISprite>().spriteName = "Pin";
		map.pin.AddComponent<BoxCollider>();
		map.pin.AddComponent<UIButton>();
		map.pin.AddComponent<PinMap>();
		Button(map, "ButtonBack");
		return map;
	}

	static ScreenRecipe BuildRecipe()
	{
		ScreenRecipe recipe = Obj("ScreenRecipe", Root, false).AddComponent<ScreenRecipe>();
		recipe.labelNome = Label("Nome", recipe.transform);
		recipe.labelEstado = Label("Estado", recipe.transform);
		recipe.labelDescricao = Label("Descricao", recipe.transform);
		// Previous and next call their handlers on the recipe screen and also carry ClickPage.
		Button(recipe, "ButtonPrevious").gameObject.AddComponent<ClickPage>();
		Button(recipe, "ButtonNext").gameObject.AddComponent<ClickPage>();
		Button(recipe, "ButtonPlay");
		Button(recipe, "ButtonBack");
		return recipe;
	}

	static ScreenPause BuildPause()
	{
		ScreenPause pause = Obj("ScreenPause", Root, false).AddComponent<ScreenPause>();
		// This UIWidget gives the pause screen an alpha, which Show multiplies into every label
		// and sprite below it.
		pause.widget = pause.gameObject.AddComponent<UIWidget>();
		Button(pause, "ButtonContinue");
		Button(pause, "ButtonRestart");
		Button(pause, "ButtonMap");
		return pause;
	}

	static ScreenMissionComplete BuildMissionComplete()
	{
		ScreenMissionComplete screen = Obj("ScreenMissionComplete", Root, false).AddComponent<ScreenMissionComplete>();
		screen.labelDish = Label("Dish", screen.transform);
		screen.labelScore = Label("Score", screen.transform);
		screen.labelHighscore = Label("Highscore", screen.transform);
		screen.labelNewRecord = Label("NewRecord", screen.transform);
		Button(screen, "ButtonRetry");
		Button(screen, "ButtonMap");
		return screen;
	}

	static ScreenMissionFail BuildMissionFail()
	{
		ScreenMissionFail screen = Obj("ScreenMissionFail", Root, false).AddComponent<ScreenMissionFail>();
		screen.labelScore = Label("Score", screen.transform);
		screen.labelGoal = Label("Goal", screen.transform);
		screen.labelMessage = Label("Message", screen.transform);
		Button(screen, "ButtonRetry");
		Button(screen, "ButtonMap");
		return screen;
	}

	static void BuildDialogue()
	{
		Dialogue dialogue = Obj("Dialogue", Root).AddComponent<Dialogue>();
		dialogue.content = Obj("Content", dialogue.transform, false);
		Transform content = dialogue.content.transform;
		dialogue.spriteBlackMask = Sprite("BlackMask", dialogue.transform);
		// There are nine atlases, Atlas1 to Atlas9, each on its own active child of the dialogue.
		dialogue.atlases = Enumerable.Range(1, 9).Select(i => Obj("Atlas" + i, dialogue.transform).AddComponent<UIAtlas>()).ToArray();
		// The speakers sit at the screen's sides; Start moves them 300 further out.
		Transform right = Obj("Right", content).transform;
		right.localPosition = At(700, -250);
		Transform left = Obj("Left", content).transform;
		left.localPosition = At(-700, -250);
		// The chef hangs under the right side and the player under the left, and only the chef's
		// sprite is kept in a field.
		dialogue.chef = Obj("Chef", right).transform;
		dialogue.spriteChef = Sprite("SpriteChef", dialogue.chef);
		dialogue.player = Obj("Player", left).transform;
		Sprite("SpritePlayer", dialogue.player);
		dialogue.speechBalloonChef = Obj("BalloonChef", content).transform;
		dialogue.speechBalloonChef.localPosition = At(250, 250);
		dialogue.labelTextChef = Label("TextChef", dialogue.speechBalloonChef);
		dialogue.speechBalloonPlayer = Obj("BalloonPlayer", content).transform;
		dialogue.speechBalloonPlayer.localPosition = At(-250, 250);
		dialogue.labelTextPlayer = Label("TextPlayer", dialogue.speechBalloonPlayer);
		// The skip buttons live under content, so Find reaches them only while content is active,
		// yet they call their handlers on the Dialogue.
		Button(dialogue, "ButtonSkip", content);
		Button(dialogue, "ButtonSkipAll", content).transform.localPosition = At(800, 450);
	}

	static void BuildTutorial()
	{
		Tutorial tutorial = Obj("Tutorial", Root).AddComponent<Tutorial>();
		tutorial.content = Obj("Content", tutorial.transform, false);
		Transform content = tutorial.content.transform;
		tutorial.spriteBlackMask = Sprite("BlackMask", content);
		tutorial.labelTitle = Label("Title", content);
		tutorial.labelHowToPlay = Label("HowToPlay", content);
		// The mask, title and text start at alpha 0, so Show lists none of them while that alpha
		// holds, even once content is active.
		tutorial.spriteBlackMask.alpha = tutorial.labelTitle.alpha = tutorial.labelHowToPlay.alpha = 0;
		tutorial.animationCurve = new AnimationCurve();
		Button(tutorial, "ButtonSkipTutorial", content);
	}

	/// <summary>Minigame id's dialogue script: who speaks each line (C the chef, P the player).</summary>
	static List<Dialogue.SpeechPerson> Script(int minigameId)
	{
		// There is one string per minigame id, at index id - 1, so minigame 3's CPCPC gives chef,
		// player, chef, player, chef. An id outside 1 to 9 throws on the array index.
		string[] scripts = { "CPC", "CPCP", "CPCPC", "CPC", "CPC", "CPC", "CPC", "CPC", "CPC" };
		// Any character other than C counts as the player.
		return scripts[minigameId - 1].Select(c => c == 'C' ? Dialogue.SpeechPerson.Chef : Dialogue.SpeechPerson.Player).ToList();
	}
}

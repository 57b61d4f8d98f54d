/*
 * Builds the menu screens under Root: a main menu that starts active, credits and options screens
 * that start inactive, and a popup that stays active with its content hidden. Each button calls
 * the method of its own name on its screen, so renaming a button changes which handler it calls.
 */
using UnityEngine;

public static partial class Scene
{
	static ScreenMainMenu BuildMainMenu()
	{
		ScreenMainMenu menu = Obj("ScreenMainMenu", Root).AddComponent<ScreenMainMenu>();
		// The main menu's content is its own transform, so it has no separate content child.
		menu.content = menu.transform;
		menu.textureBackground = Widget<UITexture>("Background", menu.transform);
		menu.title = Sprite("Title", menu.transform).transform;
		menu.title.localPosition = At(0, 250);
		menu.buttonPlay = Button(menu, "ButtonPlay").transform;
		menu.buttonPlay.localPosition = At(0, -150);
		menu.buttonOptions = Button(menu, "ButtonOptions").transform;
		menu.buttonOptions.localPosition = At(-200, -350);
		menu.buttonCredits = Button(menu, "ButtonCredits").transform;
		menu.buttonCredits.localPosition = At(200, -350);
		return menu;
	}

	static ScreenCredits BuildCredits()
	{
		ScreenCredits credits = Obj("ScreenCredits", Root, false).AddComponent<ScreenCredits>();
		credits.backgroundMask = Sprite("BackgroundMask", credits.transform);
		credits.content = Obj("Content", credits.transform).transform;
		Button(credits, "ButtonClose");
		// ButtonPurple sits in the content child yet calls its handler on the credits screen.
		Button(credits, "ButtonPurple", credits.content);
		return credits;
	}

	static ScreenOptions BuildOptions()
	{
		ScreenOptions options = Obj("ScreenOptions", Root, false).AddComponent<ScreenOptions>();
		options.labelTitle = Label("Title", options.transform);
		// Each option label is a child named Label inside its button, so the paths are
		// ButtonMusic/Label and so on. A Find for plain Label returns whichever active one
		// Engine.Objects holds first.
		options.labelMusic = Label("Label", Button(options, "ButtonMusic").transform);
		options.labelSound = Label("Label", Button(options, "ButtonSound").transform);
		options.labelLanguage = Label("Label", Button(options, "ButtonLanguage").transform);
		Button(options, "ButtonClose");
		return options;
	}

	static void BuildPopup()
	{
		ScreenPopup popup = Obj("ScreenPopup", Root).AddComponent<ScreenPopup>();
		// The popup object is active but its content is not, so the yes and no buttons are neither
		// listed nor touchable until content is switched on.
		popup.content = Obj("Content", popup.transform, false);
		popup.labelTitle = Label("Title", popup.content.transform);
		popup.labelMessage = Label("Message", popup.content.transform);
		Button(popup, "ButtonYes", popup.content.transform);
		Button(popup, "ButtonNo", popup.content.transform);
	}
}

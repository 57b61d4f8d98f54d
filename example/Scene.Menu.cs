using UnityEngine;

public static partial class Scene
{
	static ScreenMainMenu BuildMainMenu()
	{
		ScreenMainMenu menu = Obj("ScreenMainMenu", Root).AddComponent<ScreenMainMenu>();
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
		return credits;
	}

	static ScreenOptions BuildOptions()
	{
		return Obj("ScreenOptions", Root, false).AddComponent<ScreenOptions>();
	}

	static void BuildPopup()
	{
		Obj("ScreenPopup", Root).AddComponent<ScreenPopup>();
	}
}

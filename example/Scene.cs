using UnityEngine;

/// <summary>
/// The engine's part that a scene file would hold: scene 0 (the loading scene) and scene 1 (the
/// game), their objects, components and field values. Each screen and minigame is built in its own
/// file beside this one.
/// </summary>
public static partial class Scene
{
	public static Transform Root;

	/// <summary>A new game: the engine reset, PlayerPrefs read from that file, scene 0 loaded.</summary>
	public static void Start(string prefsPath)
	{
		Engine.Reset();
		PlayerPrefs.Path = prefsPath;
		Engine.RegisterLevel(0, () => new GameObject("Loading").AddComponent<Loading>());
		Engine.RegisterLevel(1, BuildGame);
		Engine.LoadLevel(0);
	}

	static void BuildGame()
	{
		// The UI root scales the screen's pixels to the world's units, as the UI library does.
		Root = new GameObject("UI").transform;
		Root.localScale = Vector3.one * (2f / 1080f);

		GameObject managers = Obj("ScreenManager", Root);
		ScreenManager sm = managers.AddComponent<ScreenManager>();
		managers.AddComponent<SaveManager>();
		AudioFiles audio = managers.AddComponent<AudioFiles>();
		audio.musicMenu = new AudioClip { name = "menu" };
		audio.musicMinigames = new AudioClip { name = "minigames" };
		managers.AddComponent<AnimationCurves>().animationCurveUpDownUp = new AnimationCurve();
		sm.googleAnalytics = managers.AddComponent<GoogleAnalyticsV3>();
		sm.animationCurveMovement = new AnimationCurve();
		sm.elementsAdaptScale = new Transform[0];

		sm.spriteLudic = Sprite("LogoLudic", Root, "logo-ludic");
		sm.logoLudic = sm.spriteLudic.transform;
		sm.spriteMinisterio = Sprite("LogoMinisterio", Root, "logo-ministerio");
		sm.logoMinisterio = sm.spriteMinisterio.transform;

		sm.colliderMinigames = Obj("ColliderMinigames", Root, false);
		sm.gameScreenGameObj = Obj("GameScreen", Root, false);
		sm.widgetLoadingMap = Widget<UIWidget>("LoadingMap", Root);
		sm.widgetLoadingMap.alpha = 0;
		sm.pinLoadingMap = Obj("Pin", sm.widgetLoadingMap.transform).transform;

		sm.screenMainMenu = BuildMainMenu();
		sm.screenCredits = BuildCredits();
		sm.screenOptions = BuildOptions();
		BuildPopup();
		sm.screenMap = BuildMap();
		sm.screenRecipe = BuildRecipe();
		sm.screenPause = BuildPause();
		sm.screenMissionComplete = BuildMissionComplete();
		sm.screenMissionFail = BuildMissionFail();
		BuildDialogue();
		BuildTutorial();

		Transform games = sm.gameScreenGameObj.transform;
		sm.minigameAcaraje = BuildAcaraje(games);
		sm.minigameBrigadeiro = BuildBrigadeiro(games);
		sm.minigameBaiaoDeDois = BuildBaiaoDeDois(games);
		sm.minigameBauru = BuildBauru(games);
		sm.minigameBoloDeRolo = BuildBoloDeRolo(games);
		sm.minigameCaribeu = BuildCaribeu(games);
		sm.minigameChurrasco = BuildChurrasco(games);
		sm.minigamePaoDeQueijo = BuildPaoDeQueijo(games);
		sm.minigameTucunare = BuildTucunare(games);
	}

	// The builders' helpers.

	public static GameObject Obj(string name, Transform parent, bool active = true)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent;
		go.transform.localPosition = Vector3.zero;
		go.SetActive(active);
		return go;
	}

	public static Vector3 At(float x, float y) { return new Vector3(x, y, 0); }

	public static T Widget<T>(string name, Transform parent) where T : UIWidget
	{
		return Obj(name, parent).AddComponent<T>();
	}

	public static UISprite Sprite(string name, Transform parent, string spriteName = null)
	{
		UISprite sprite = Widget<UISprite>(name, parent);
		sprite.spriteName = spriteName ?? name;
		return sprite;
	}

	public static UILabel Label(string name, Transform parent, string text = "")
	{
		UILabel label = Widget<UILabel>(name, parent);
		label.text = text;
		return label;
	}

	/// <summary>A button named after its handler, which it calls on target when clicked.</summary>
	public static UIButton Button(MonoBehaviour target, string handler, Transform parent = null)
	{
		GameObject go = Obj(handler, parent ?? target.transform);
		go.AddComponent<UISprite>().spriteName = handler;
		go.AddComponent<BoxCollider>();
		UIButton button = go.AddComponent<UIButton>();
		button.onClick.Add(new EventDelegate(target, handler));
		return button;
	}

	/// <summary>A minigame's object under the game screen, inactive until it is shown.</summary>
	public static T Minigame<T>(Transform parent) where T : MonoBehaviour
	{
		return Obj(typeof(T).Name, parent, false).AddComponent<T>();
	}
}

/*
 * Drives screen flow as a scene singleton. Awake sets the frame rate, a scale factor relative to
 * 16:9 and the language; Start fades the two logos and opens the main menu. StartMinigame swaps to
 * a minigame behind a loading fade. openScreens tracks open screens, with currentScreen at the
 * top: Show replaces, ShowUpon stacks, and Hide falls back to the last entry.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;

public class ScreenManager : MonoBehaviour {
	
	public bool testMode;
	public IMinigame currentMinigame;
	public IScreen currentScreen;
	public IScreen lastScreen;
	
	public List<IScreen> openScreens = new List<IScreen>();
	
	public ScreenMainMenu screenMainMenu;
	public ScreenMap screenMap;
	public ScreenPause screenPause;
	public ScreenRecipe screenRecipe;
	public ScreenOptions screenOptions;
	public ScreenCredits screenCredits;
	public ScreenMissionComplete screenMissionComplete;
	public ScreenMissionFail screenMissionFail;
	
	public MinigameAcaraje minigameAcaraje;
	public MinigameBrigadeiro minigameBrigadeiro;
	public MinigameBaiaoDeDois minigameBaiaoDeDois;
	public MinigameBauru minigameBauru;
	public MinigameBoloDeRolo minigameBoloDeRolo;
	public MinigameCaribeu minigameCaribeu;
	public MinigameChurrasco minigameChurrasco;
	public MinigamePaoDeQueijo minigamePaoDeQueijo;
	public MinigameTucunare minigameTucunare;
	
	public GameObject colliderMinigames;

	public GoogleAnalyticsV3 googleAnalytics;
	
	public GameObject gameScreenGameObj;
	
	public UIWidget widgetLoadingMap;
	public Transform pinLoadingMap;

	public UISprite spriteLudic;
	public UISprite spriteMinisterio;
	public Transform logoLudic;
	public Transform logoMinisterio;
	
	public AnimationCurve animationCurveMovement;
	
	public int qtyAnimations;
	public float screenAspect;
	public Transform[] elementsAdaptScale;
	public float scaleValue;

	private static ScreenManager instance;

	public static ScreenManager Instance
	{
		get
		{
			if (instance == null)
			{
				instance = GameObject.FindObjectOfType<ScreenManager>();
			}
			return instance;
		}
	}

	/// <summary>
	/// A counter, not a flag: each true increments and each false decrements, so overlapping
	/// animations keep it true until all have ended.
	/// </summary>
	public bool Animating
	{
		get
		{
			return qtyAnimations > 0;
		}
		set
		{
			if (value)
			{
				qtyAnimations++;
			}
			else
			{
				qtyAnimations--;
			}
		}
	}

	private void Awake ()
	{
		Application.targetFrameRate = 60;
		qtyAnimations = 0;

		Debug.Log ("LANGUAGE:" + Application.systemLanguage);

		DOTween.Init ();

		instance = this;

		// The cast avoids integer division; 1920x1080 gives a scaleValue of about 1.0, and
		// 2560x1080 gives 2.370/1.778, about 1.33.
		screenAspect = (float)Screen.width/Screen.height;
		scaleValue = screenAspect / (1.77777f);

		// With no saved language, the system language picks Portuguese, else English; otherwise
		// the saved name is used as is.
		if (PlayerPrefs.GetString ("Language") == string.Empty)
		{
			if (Application.systemLanguage == SystemLanguage.Portuguese)
			{
				Localization.language = "Portuguese";
			}
			else
			{
				Localization.language = "English";
			}
		}
		else
		{
			Localization.language = PlayerPrefs.GetString ("Language");
		}

		LanguageChanged ();

		print (Localization.language);

		logoLudic.localScale = new Vector3 (scaleValue, scaleValue, scaleValue);
		logoMinisterio.localScale = new Vector3 (scaleValue, scaleValue, scaleValue);
	}

	public void LanguageChanged()
	{
		// The pin's local x is -2 for Portuguese and 14 for any other language, and an open
		// minigame gets UpdateLanguage.
		if (Localization.language == "Portuguese")
		{
			pinLoadingMap.SetLocalPositionX (-2);
		}
		else
		{
			pinLoadingMap.SetLocalPositionX (14);
		}

		if (currentMinigame != null)
		{
			currentMinigame.UpdateLanguage ();
		}
	}
	
	private IEnumerator Start ()
	{
		// The recipe screen is activated, then one frame end passes before scaling and Initialize
		// run on it.
		screenRecipe.gameObject.SetActive (true);
		
		yield return new WaitForEndOfFrame();

		for (int i = 0; i < elementsAdaptScale.Length; i++)
		{
			elementsAdaptScale[i].localScale = new Vector3 (scaleValue, scaleValue, scaleValue);
		}

		screenRecipe.Initialize ();

		// Outside testMode the logos fade over 1 s after 1 s and 3.5 s delays and are destroyed,
		// and the menu opens at 4.3 s; testMode hides both and opens it at once.
		if (!testMode)
		{
			spriteLudic.DOFade (0, 1).SetDelay(1).OnComplete (()=>Destroy (spriteLudic.gameObject));
			spriteMinisterio.DOFade (0, 1).SetDelay(3.5f).OnComplete (()=>Destroy (spriteMinisterio.gameObject));
			
			Invoke ("OpenMainMenu", 4.3f);
		}
		else
		{
			spriteLudic.alpha = 0;
			spriteMinisterio.alpha = 0;

			OpenMainMenu ();
		}
	}
	
	private void OpenMainMenu ()
	{
		Show (screenMainMenu);
	}
	
	/// <summary>
	/// minigameId is 1-based, in the order of the minigame fields above. The loading overlay
	/// covers the change from the recipe to the minigame.
	/// </summary>
	public void StartMinigame (int minigameId)
	{
		Animating = true;
		// Array order defines minigameId: 1 is minigameAcaraje and 9 is minigameTucunare; an id
		// outside 1 to 9 throws inside the tween callback.
		MonoBehaviour[] minigames = { minigameAcaraje, minigameBrigadeiro, minigameBaiaoDeDois, minigameBauru, minigameBoloDeRolo, minigameCaribeu, minigameChurrasco, minigamePaoDeQueijo, minigameTucunare };

		widgetLoadingMap.DOFade (1, 0.5f).OnComplete (() => {
			// Runs once the overlay is opaque, closing the current screen before the minigame
			// becomes the new one.
			Hide ();
			currentMinigame = (IMinigame)minigames[minigameId - 1];
			colliderMinigames.SetActive (true);
			gameScreenGameObj.SetActive (true);
			SoundManager.Play (AudioFiles.Instance.musicMinigames, true);
			Show ((IScreen)currentMinigame);
			widgetLoadingMap.DOFade (0, 0.5f).OnComplete (() => Animating = false);
		});
	}
	
	private IEnumerator CheckScreens ()
	{
		yield return new WaitForEndOfFrame();
	}
	
	private void Update ()
	{
		if (Input.GetKeyDown(KeyCode.Escape) && currentScreen != null)
		{
			currentScreen.Back ();
		}
	}
	
	public void Show (IScreen screen)
	{
		// The new screen is shown first; only openScreens[0], the oldest entry, is then hidden
		// before the new screen is appended.
		lastScreen = currentScreen;
		currentScreen = screen;
		currentScreen.Show ();
		
		if (openScreens.Count > 0)
		{
			Hide (openScreens[0]);
		}
		
		openScreens.Add (currentScreen = screen);
	}
	
	public void ShowUpon (IScreen screen)
	{
		// Nothing is hidden, so the screen below stays open, and a later Hide returns to it.
		lastScreen = currentScreen;
		currentScreen = screen;
		currentScreen.Show ();
		
		openScreens.Add (currentScreen);
	}
	
	public void Hide ()
	{
		currentScreen.Hide ();
		
		// If the list empties, currentScreen keeps pointing at the screen just hidden.
		openScreens.Remove (currentScreen);
		
		if (openScreens.Count > 0)
		{
			currentScreen = openScreens[openScreens.Count - 1];
		}
	}
	
	public void Hide (IScreen screen)
	{
		screen.Hide ();
		
		openScreens.Remove (screen);
		
		if (openScreens.Count > 0)
		{
			currentScreen = openScreens[openScreens.Count - 1];
		}
	}
}

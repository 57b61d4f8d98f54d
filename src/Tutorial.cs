/*
 * Shows a minigame's title and how-to text over a black mask until the player skips. The skip
 * fades everything out and then calls the current minigame's TutorialEnd. Instance searches the
 * scene if it is read before Awake has run.
 */
using UnityEngine;
using DG.Tweening;

public class Tutorial : MonoBehaviour
{
	private static Tutorial instance;
	
	public UILabel labelTitle;
	public UILabel labelHowToPlay;
	public UISprite spriteBlackMask;
	public AnimationCurve animationCurve;
	public GameObject content;
	private bool skiped, canSkip;

	public static Tutorial Instance
	{
		get
		{
			if (instance == null)
				instance = FindObjectOfType(typeof(Tutorial)) as Tutorial;
			return instance;
		}
	}

	void Awake ()
	{
		instance = this;
	}

	/// <summary>
	/// The minigame's title and how-to fade in with the mask.
	/// </summary>
	public void Show(int minigameId)
	{
		skiped = false;
		// Key example: minigame 2 reads "Dish2" and "HowToPlay2".
		labelTitle.text = Localization.Get("Dish" + minigameId);
		labelHowToPlay.text = Localization.Get("HowToPlay" + minigameId);
		content.SetActive(true);
		// All three fades share the id FadeIn, so a skip can kill them together.
		spriteBlackMask.DOFade(1f, 0.5f).SetId("FadeIn");
		labelTitle.DOFade(1f, 0.5f).SetId("FadeIn");
		labelHowToPlay.DOFade(1f, 0.5f).SetId("FadeIn");
	}

	void Disable() {
		ScreenManager.Instance.currentMinigame.TutorialEnd();
		content.SetActive(false);
	}

	public void ButtonSkipTutorial()
	{
		// skiped lets only the first press run until Show resets it.
		if(!skiped) {
			SoundManager.StopSFX();
			skiped = true;
			// Passing false stops the tweens where they are instead of jumping to their end
			// values, so the fade-out starts from the current alpha.
			DOTween.Kill("FadeIn", false);
			DOTween.Kill("FadeOut", false);
			labelTitle.DOFade(0f, 0.4f);
			labelHowToPlay.DOFade(0f, 0.4f);
			// TutorialEnd runs only after the 0.7 second mask fade completes.
			spriteBlackMask.DOFade(0f, 0.7f).OnComplete(Disable);
		}
	}
}

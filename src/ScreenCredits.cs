/*
 * Credits screen that starts above view at y 700 with a clear mask. Show activates it and runs
 * AnimateOpen, and Hide runs AnimateHide. EndShow and EndHide clear ScreenManager's Animating
 * flag, and EndHide also deactivates the screen.
 */
using UnityEngine;

public partial class ScreenCredits : MonoBehaviour, IScreen {
	public Transform content;
	public UISprite backgroundMask;
	
	void Awake() {
		content.SetLocalPositionY(700f);
		backgroundMask.alpha = 0f;
	}

	public void Show() {
		gameObject.SetActive(true);
		AnimateOpen();
	}

	public void Hide() {
		AnimateHide();
	}
	
	public void Back() {
		ButtonClose();
	}

	void EndShow() {
		ScreenManager.Instance.Animating = false;
	}
	
	void EndHide() {
		gameObject.SetActive(false);
		ScreenManager.Instance.Animating = false;
	}

	public void ButtonClose() {
		// Ignored while a screen animation runs; Back is routed here too.
		if(!ScreenManager.Instance.Animating)
			ScreenManager.Instance.Hide(this);
	}

	public void ButtonPurple() {
		Application.OpenURL ("http://www.purple-planet.com");
	}
}

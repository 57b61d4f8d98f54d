using UnityEngine;

/// <summary>
/// Data-only holder for the balloon widgets referenced by other scripts.
/// </summary>
public class BalloonChefBaiao : MonoBehaviour {

	public UILabel labelCorrectIncorrect;
	public UISprite spriteBackground, spriteBalloonStart;
	public UIWidget widget;

	public void SetDepthTextAndAnimate(int depth, bool correct) {
	}

}

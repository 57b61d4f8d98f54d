using UnityEngine;
using DG.Tweening;

/// <summary>
/// The chef's balloon that tells whether the coming item is right.
/// </summary>
public class BalloonChefBaiao : MonoBehaviour {

	public UILabel labelCorrectIncorrect;
	public UISprite spriteBackground, spriteBalloonStart;
	public UIWidget widget;

	/// <summary>
	/// Tells whether the coming item is right, fades out and goes back to its pool.
	/// </summary>
	public void SetDepthTextAndAnimate(int depth, bool correct) {
		widget.depth = depth;
		spriteBackground.depth = depth + 1;
		spriteBalloonStart.depth = depth + 1;
		labelCorrectIncorrect.depth = depth + 2;
		labelCorrectIncorrect.text = Localization.Get(correct ? "BaiaoCorrect" : "BaiaoIncorrect");
		widget.alpha = 1f;
		widget.DOFade(0f, 0.5f).SetDelay(1f).OnComplete(() => transform.Recycle());
	}

}

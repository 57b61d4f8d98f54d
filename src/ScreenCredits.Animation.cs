/*
 * Fades the credits backdrop and slides the content in or out. Animating stays set until the
 * content tween calls EndShow or EndHide.
 */
using DG.Tweening;

public partial class ScreenCredits
{
	void AnimateOpen()
	{
		ScreenManager.Instance.Animating = true;
		backgroundMask.DOFade(1f, 0.5f);
		content.DOLocalMoveY(0f, 0.5f).OnComplete(EndShow);
	}

	void AnimateHide()
	{
		ScreenManager.Instance.Animating = true;
		backgroundMask.DOFade(0f, 0.5f);
		content.DOLocalMoveY(700f, 0.5f).OnComplete(EndHide);
	}
}

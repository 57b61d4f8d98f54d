using DG.Tweening;

public partial class ScreenMainMenu
{
	/// <summary>
	/// The title and buttons come back from the offsets that Start sets to their places.
	/// </summary>
	void AnimateOpen()
	{
		ScreenManager.Instance.Animating = true;
		title.DOLocalMoveY(250f, 0.5f);
		buttonPlay.DOLocalMoveY(-150f, 0.5f);
		buttonOptions.DOLocalMoveY(-350f, 0.5f);
		buttonCredits.DOLocalMoveX(positionCredits, 0.5f).OnComplete(EndShow);
	}

	void AnimateHide()
	{
		ScreenManager.Instance.Animating = true;
		title.DOLocalMoveY(600f, 0.5f);
		buttonPlay.DOLocalMoveY(-80f, 0.5f);
		buttonOptions.DOLocalMoveY(-190f, 0.5f);
		buttonCredits.DOLocalMoveX(positionCredits + 150f, 0.5f).OnComplete(EndHide);
	}
}

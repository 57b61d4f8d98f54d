using UnityEngine;
using DG.Tweening;

public partial class MinigameBoloDeRolo
{
	void Load()
	{
		score = 0;
		labelScore.text = "0";
		gameOver = false;

		remainingCuts = maxCuts;
		labelRemainingCuts.text = remainingCuts.ToString();

		spriteBolo.fillAmount = 1;
		spriteBolo.enabled = true;
		spriteEnd.enabled = true;
		// The roll's end (with the cursor under it) sits at the right edge of what remains.
		spriteEnd.transform.SetLocalPositionX(sizeBolo);
		spriteSlice.RecycleAll();

		foreach (UISprite mark in spritesCut)
			mark.alpha = 0;

		NewThickness();
	}

	void NewThickness()
	{
		currentThickInt = Random.Range(0, allThickness.Length);
		currentThickness = allThickness[currentThickInt];
		UpdateLanguage();
	}

	void StartGame()
	{
		playing = true;

		DOTween.Kill("Cursor");
		spriteLeftCursor.SetLocalPositionX(minPosition);
		Sweep();
	}

	/// <summary>Moves the cursor to the other end, then back again, until killed.</summary>
	void Sweep()
	{
		float to = spriteLeftCursor.localPosition.x == minPosition ? maxPosition : minPosition;
		spriteLeftCursor.DOLocalMoveX(to, 1).SetId("Cursor").OnComplete(Sweep);
	}

	void Cut(int depth)
	{
		// The same bands as LastPiece: up to about 23 is Small, from about 37 Large, Med between.
		string thick = "Med";
		if (-depth >= minPosition - distance / 1.5f)
			thick = "Small";
		else if (-depth <= maxPosition + distance / 1.5f)
			thick = "Large";

		bool right = thick == currentThickness;
		int points = right ? pointsCorrect : pointsIncorret;
		Color color = right ? colorRight : colorWrong;

		score += points;
		labelScore.text = score.ToString();

		UILabel label = labelRightWrong.Spawn(boloParent, spriteEnd.transform.localPosition).GetComponent<UILabel>();
		label.text = (right ? "+" : "") + points;
		label.color = color;
		label.DOFade(0, 1).OnComplete(() => label.transform.Recycle());

		spritesCut[maxCuts - remainingCuts].color = color;

		spriteBolo.fillAmount -= (float)depth / sizeBolo;
		spriteEnd.transform.SetLocalPositionX(spriteBolo.fillAmount * sizeBolo);

		remainingCuts--;
		labelRemainingCuts.text = remainingCuts.ToString();

		if (remainingCuts > 0)
		{
			NewThickness();
		}
		else
		{
			DOTween.Kill("Cursor");
			LastPiece();
			GameOver();
		}
	}

	public void ClickedBackToMenu()
	{
		playing = false;
		DOTween.Kill("Cursor");
	}
}

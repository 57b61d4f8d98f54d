/*
 * Helpers for the cheese-bread round: filling the first orders, stopping the tray tweens, ticking
 * the clock down to TimeUp, and adding points with a floating label.
 */
using UnityEngine;
using DG.Tweening;

public partial class MinigamePaoDeQueijo
{
	void AddFirstOrders()
	{
		// One order is placed at each entry of ordersPositions.
		for(int i = 0; i < ordersPositions.Length; i++)
			AddOrder(i);
	}

	void StopAnimations()
	{
		DOTween.Kill("Trays");
	}

	void DecrementTime()
	{
		timeRemaining--;
		labelTime.text = timeRemaining.ToString();
		spriteClock.fillAmount = (float)timeRemaining / timeTotal;

		if(timeRemaining == 0)
			TimeUp();
	}

	// Adds the points and shows them over the oven.
	void AddScore(int points)
	{
		score += points;
		labelScore.text = score.ToString();

		// The label appears at a fixed point in containerDown.
		UILabel label = labelResult.Spawn(containerDown, new Vector3(850, 250));
		label.text = (points > 0 ? "+" : "") + points;
		// Zero points are shown in the wrong colour, since only points > 0 count as right.
		label.color = points > 0 ? colorRight : colorWrong;
		label.DOFade(0f, 1f).SetDelay(0.5f).OnComplete(() => label.Recycle());
	}
}

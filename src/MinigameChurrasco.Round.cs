/*
 * Runs the meat-slicing round. Load resets the score and copies the cut lines. StartGame sends the
 * knife across in one tween. Each Cut scores the distance between the knife and the nearest
 * remaining line, then moves on to the next line. When none are left, it calls GameOver.
 */
using UnityEngine;
using DG.Tweening;
using System.Collections.Generic;

public partial class MinigameChurrasco
{
	void Load()
	{
		DOTween.Kill("Knife", false);
		Score = 0;
		qtyCuts = 0;
		gameOver = false;
		// A copy is taken so that Cut can remove lines without emptying spriteLines for the next
		// round.
		listLines = new List<UISprite>(spriteLines);
		currentSpriteLine = listLines[0];
		knife.SetLocalPositionX(0);
		spriteCut.RecycleAll();
	}

	void StartGame()
	{
		playing = true;
		canCut = true;
		// The knife runs from its start past the last line by as much as the first line lies from the start.
		float end = listLines[listLines.Count - 1].transform.localPosition.x + listLines[0].transform.localPosition.x;
		// The duration is distance over knifeMoveSpeed, so the knife moves at the same speed
		// whatever the line layout.
		knife.DOLocalMoveX(end, end / knifeMoveSpeed).SetId("Knife");
	}

	void Cut()
	{
		float distance = Mathf.Abs(knife.localPosition.x - currentSpriteLine.transform.localPosition.x);
		int band = 0;
		// band is the first threshold that the distance does not exceed. For example, thresholds
		// [10, 30] and distance 20 give band 1, and a distance past every threshold gives band
		// distanceScores.Length.
		while(band < distanceScores.Length && distance > distanceScores[band])
			band++;
		// A band with no entry in scores falls back to scoreFar.
		scoreToAdd = (band < scores.Length) ? scores[band] : scoreFar;

		spriteCut.Spawn(containerMid, knife.localPosition);
		Transform points = labelPoints.Spawn(containerMid, knife.localPosition);
		UILabel label = points.GetComponent<UILabel>();
		label.text = (scoreToAdd > 0 ? "+" : "") + scoreToAdd;
		// scoreColors needs an entry for every band, including distanceScores.Length.
		label.color = scoreColors[band];
		points.DOLocalMoveY(knife.localPosition.y + 100f, 0.6f).OnComplete(() => points.Recycle());

		AddScore();
		qtyCuts++;
		listLines.Remove(currentSpriteLine);
		if(listLines.Count > 0)
			currentSpriteLine = listLines[0];
		else
			GameOver();
	}

	public void ClickedBackToMenu()
	{
		DOTween.Kill("Knife", false);
		playing = false;
		canCut = false;
	}
}

using UnityEngine;
using DG.Tweening;
using System.Collections.Generic;

public partial class MinigameCaribeu
{
	// Up to these distances from its place on the model an ingredient is excellent, then good;
	// farther it is bad.
	private int distanceExcelent = 40;
	private int distanceGood = 100;

	void Load()
	{
		score = 0;
		labelScore.text = "0";
		time = timeTotal;
		labelTimer.text = time.ToString();
		gameOver = false;

		currentDish = 0;
		ShowDish();

		if(ingredientsAdded == null)
			ingredientsAdded = new List<DragIngredient>();
		ClearDish();

		for(int i = 0; i < buttonsIngredients.Length; i++)
		{
			buttonsIngredients[i].localPosition = originalPosButtonsIngredients[i];
		}
	}

	void StartGame()
	{
		InvokeRepeating("DecrementTimer", 1, 1);
	}

	void DecrementTimer()
	{
		time--;
		labelTimer.text = time.ToString();

		if(time == 0)
		{
			CancelInvoke("DecrementTimer");
			GameOver();
		}
	}

	// Only the model of the current dish is shown; none after the last.
	void ShowDish()
	{
		for(int i = 0; i < dishes.Length; i++)
		{
			dishes[i].gameObject.SetActive(i == currentDish);
		}
	}

	void ClearDish()
	{
		for(int i = 0; i < ingredientsAdded.Count; i++)
		{
			ingredientsAdded[i].Reset();
		}
		ingredientsAdded.Clear();
		buttonReady.isEnabled = false;
	}

	// Each ingredient of the model takes the nearest one of its id on the plate; what is left on
	// the plate is wrong. The label takes the colour of the worst result on the dish.
	void ButtonReady()
	{
		int[] points = { pointsExcelent, pointsGood, pointsBad, pointsWrong, pointMiss };
		Color[] colors = { colorExcelent, colorGood, colorBad, colorWrong, colorMiss };
		List<DragIngredient> left = new List<DragIngredient>(ingredientsAdded);
		List<int> results = new List<int>();

		foreach(InfoDish info in infoDishes[currentDish])
		{
			DragIngredient nearest = null;
			foreach(DragIngredient ingredient in left)
			{
				if(ingredient.index == info.index && (nearest == null || Distance(info, ingredient) < Distance(info, nearest)))
					nearest = ingredient;
			}

			if(nearest == null)
				results.Add(4);
			else
			{
				float dist = Distance(info, nearest);
				results.Add(dist < distanceExcelent ? 0 : dist < distanceGood ? 1 : 2);
				left.Remove(nearest);
			}
		}
		foreach(DragIngredient ingredient in left)
			results.Add(3);

		int dishPoints = 0;
		int worst = 0;
		foreach(int result in results)
		{
			dishPoints += points[result];
			if(result > worst)
				worst = result;
		}
		score += dishPoints;
		labelScore.text = score.ToString();

		UILabel label = labelResultDish.Spawn(scoreParent).GetComponent<UILabel>();
		label.text = dishPoints.ToString("+0;-0;0");
		label.color = colors[worst];
		label.DOFade(0, 1).SetDelay(1).OnComplete(() => label.transform.Recycle());

		ClearDish();
		currentDish++;
		ShowDish();

		if(currentDish == dishes.Length)
		{
			CancelInvoke("DecrementTimer");
			GameOver();
		}
	}

	float Distance(InfoDish info, DragIngredient ingredient)
	{
		return Vector2.Distance(info.localPosition, ingredient.transform.localPosition);
	}
}

/*
 * Runs the sandwich orders. StartGame spawns a table and the first order. Each ButtonIngredient
 * press is checked against currentOrder[ingredientIndex]: a right part is stacked and scored, and
 * a full sandwich clears the table for a new order. A wrong part costs penaltyTime seconds through
 * SubtractTime.
 */
using UnityEngine;
using DG.Tweening;
using System.Collections.Generic;

public partial class MinigameBauru
{
	void StartGame()
	{
		currentSandwichTable = sandwichTable.Spawn(containerDown);
		NewOrder();
	}

	/// <summary>
	/// Bread (part 0) first and bread (part 4) last, fillings from parts 1 to 3 between, shown
	/// bottom to top under infoSandwich.
	/// </summary>
	void NewOrder()
	{
		// The previous order's picture is cleared for all five part kinds.
		for (int i = 0; i < 5; i++)
			sandwichInfoParts[i].RecycleAll();

		ingredientIndex = 0;
		currentPosSandwich = 0;

		// The int Random.Range excludes its maximum, so the + 1 makes orderSizeRange[1] reachable;
		// for example, [3, 5] gives 3 to 5 parts.
		currentOrder = new int[Random.Range(orderSizeRange[0], orderSizeRange[1] + 1)];
		// currentOrder[0] keeps the array's default 0, the bottom bread, and the loop below fills
		// only the middle slots.
		currentOrder[currentOrder.Length - 1] = 4;

		for (int i = 0; i < currentOrder.Length; i++)
		{
			if (i > 0 && i < currentOrder.Length - 1)
				currentOrder[i] = Random.Range(1, 4);

			sandwichInfoParts[currentOrder[i]].Spawn(infoSandwich, new Vector3(0, i * 30, 0));
		}
	}

	void DecrementTime()
	{
		SubtractTime(1);
	}

	void SubtractTime(int seconds)
	{
		// The result is clamped at zero, so a penalty larger than the time left still lands
		// exactly on 0 and calls TimeUp.
		timeRemaining = System.Math.Max(0, timeRemaining - seconds);
		labelTime.text = timeRemaining.ToString();
		spriteClock.fillAmount = (float)timeRemaining / timeTotal;

		if (timeRemaining == 0)
			TimeUp();
	}

	public void ButtonIngredient(int id)
	{
		if (gameOver)
			return;

		if (id == currentOrder[ingredientIndex])
		{
			sandwichParts[id].Spawn(currentSandwichTable, new Vector3(0, currentPosSandwich, 0));
			// Each accepted part sits 40 units above the previous one.
			currentPosSandwich += 40;

			score += pointsIngredient;
			labelScore.text = score.ToString();

			if (++ingredientIndex == currentOrder.Length)
			{
				// The table's children are copied into a list first, so that RecycleTable receives
				// them as an array.
				List<Transform> parts = new List<Transform>();
				foreach (Transform part in currentSandwichTable)
					parts.Add(part);

				RecycleTable(parts.ToArray());
				NewOrder();
			}
		}
		else
		{
			SoundManager.PlaySFX("error");

			Transform penalty = labelPenalty.Spawn(clock);
			penalty.GetComponent<UILabel>().text = "-" + penaltyTime;
			penalty.DOLocalMoveY(80, 1).OnComplete(() => penalty.Recycle());

			SubtractTime(penaltyTime);
		}
	}
}

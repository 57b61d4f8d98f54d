/*
 * Resets and runs a round of the find-the-items game. Load clears any pending timers and rebuilds
 * the round, DecrementTime counts the clock down to TimeUp, and ItemFound strikes off each item
 * until the last one ends the game.
 */
using UnityEngine;

public partial class MinigameAcaraje
{
	void Load()
	{
		// Pending timers from an earlier round are cancelled so a restart does not keep ticking
		// the old clock or penalty.
		CancelInvoke("StartTimer");
		CancelInvoke("DecrementTime");
		CancelInvoke("DecrementPenalty");
		ClosePenalty();
		SoundManager.StopSFXObject(audioTimer);

		timeRemaining = timeTotal;
		labelTime.text = timeRemaining.ToString();
		spriteClock.fillAmount = 1;
		itemsFound = 0;
		consecutiveClicks = 0;
		gameOver = false;

		for (int i = 0; i < intItems.Count; i++)
		{
			// Fisher–Yates shuffle: the int Random.Range excludes its maximum, so j runs from i to
			// Count - 1.
			int j = Random.Range(i, intItems.Count);
			int item = intItems[i];
			intItems[i] = intItems[j];
			intItems[j] = item;
		}
		UpdateLanguage();

		for (int i = 0; i < items.Length; i++)
		{
			items[i].GetComponent<ItemAcaraje>().SetRandomPositionAndInitialize();
		}
	}

	void DecrementTime()
	{
		timeRemaining--;
		labelTime.text = timeRemaining.ToString();
		spriteClock.fillAmount = (float)timeRemaining / timeTotal;

		if (timeRemaining == 0)
		{
			TimeUp();
		}
	}

	/// <summary>
	/// The item leaves play and its label is struck through; the last one found ends the game.
	/// </summary>
	public void ItemFound(ItemAcaraje item)
	{
		item.button.isEnabled = false;
		item.gameObject.SetActive(false);
		// The item's index in items is looked up in the shuffled intItems; for example, item 2
		// with intItems [4, 2, …] strikes label 1.
		StrikethroughItem(labelsItems[intItems.IndexOf(System.Array.IndexOf(items, item.cachedTransform))]);

		itemsFound++;
		if (itemsFound == items.Length)
		{
			// The clock stops before GameComplete, so a late tick cannot reach TimeUp.
			CancelInvoke("DecrementTime");
			SoundManager.StopSFXObject(audioTimer);
			GameComplete();
		}
	}
}

using UnityEngine;

public partial class MinigameBauru
{
	void StartGame()
	{
	}

	void DecrementTime()
	{
	}

	public void ButtonIngredient(int id)
	{
	}
}

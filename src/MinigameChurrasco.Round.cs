using UnityEngine;

public partial class MinigameChurrasco
{
	void Load()
	{
	}

	void StartGame()
	{
	}

	void Cut()
	{
	}

	public void ClickedBackToMenu()
	{
	}
}

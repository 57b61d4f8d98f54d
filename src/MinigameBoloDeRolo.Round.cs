using UnityEngine;

public partial class MinigameBoloDeRolo
{
	void Load()
	{
	}

	void StartGame()
	{
	}

	void Cut(int depth)
	{
	}

	public void ClickedBackToMenu()
	{
	}
}

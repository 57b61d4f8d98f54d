using UnityEngine;

public partial class MinigameCaribeu
{
	void Load()
	{
	}

	void StartGame()
	{
	}

	void DecrementTimer()
	{
	}
}

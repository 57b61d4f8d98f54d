using UnityEngine;

public partial class MinigameAcaraje
{
	void Load()
	{
	}

	void DecrementTime()
	{
	}
}

using UnityEngine;

public partial class MinigameTucunare
{
	void Initialize()
	{
	}

	void Load()
	{
	}

	void SpawnFish()
	{
	}

	void SpawnTucunare()
	{
	}

	void DecrementTime()
	{
	}

	public void HookedFish(Transform fish)
	{
	}
}

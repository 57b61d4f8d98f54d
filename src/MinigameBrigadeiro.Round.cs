using UnityEngine;

public partial class MinigameBrigadeiro
{
	void AvancarEsteira()
	{
	}

	void GameOver()
	{
	}
}

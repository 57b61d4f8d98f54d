using UnityEngine;

public partial class MinigamePaoDeQueijo
{
	void AddFirstOrders()
	{
	}

	void StopAnimations()
	{
	}

	void DecrementTime()
	{
	}
}

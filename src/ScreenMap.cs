using UnityEngine;

public class ScreenMap : MonoBehaviour, IScreen
{
	public void Show()
	{
	}

	public void Hide()
	{
	}

	public void Back()
	{
	}
}

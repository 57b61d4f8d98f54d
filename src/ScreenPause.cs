using UnityEngine;

public class ScreenPause : MonoBehaviour, IScreen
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

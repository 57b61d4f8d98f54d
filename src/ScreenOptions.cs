using UnityEngine;

public class ScreenOptions : MonoBehaviour, IScreen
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

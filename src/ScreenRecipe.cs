using UnityEngine;

public class ScreenRecipe : MonoBehaviour, IScreen
{
	public void Initialize()
	{
	}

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

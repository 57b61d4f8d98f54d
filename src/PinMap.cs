using UnityEngine;

/// <summary>
/// A dish's pin on the map: a tap opens the recipe book at the dish's page.
/// </summary>
public class PinMap : MonoBehaviour
{
	public int page;

	void OnClick()
	{
		if (!ScreenManager.Instance.Animating)
			ScreenManager.Instance.screenRecipe.Open(page);
	}
}

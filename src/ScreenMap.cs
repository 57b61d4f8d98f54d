using UnityEngine;
using System.Collections.Generic;

public class ScreenMap : MonoBehaviour, IScreen
{
	public List<Comida> comidas;
	public GameObject pin;

	/// <summary>
	/// Places a copy of the pin at each dish's map position; the pin opens the recipe at that dish.
	/// </summary>
	void Awake()
	{
		for (int i = 0; i < comidas.Count; i++)
		{
			GameObject newPin = Instantiate(pin);
			newPin.name = "Pin" + comidas[i].id;
			newPin.transform.parent = transform;
			newPin.transform.localPosition = comidas[i].mapPosition;
			newPin.GetComponent<PinMap>().page = i;
			newPin.SetActive(true);
		}
	}

	public void Show()
	{
		gameObject.SetActive(true);
	}

	public void Hide()
	{
		gameObject.SetActive(false);
	}

	public void Back()
	{
		ButtonBack();
	}

	public void ButtonBack()
	{
		if (!ScreenManager.Instance.Animating)
			ScreenManager.Instance.Show(ScreenManager.Instance.screenMainMenu);
	}

	/// <summary>
	/// From a screen over the minigame (pause or mission end) back to the map: the minigame is
	/// the oldest open screen, so Show hides it.
	/// </summary>
	public void ShowFromMinigame(IScreen screen)
	{
		ScreenManager.Instance.Hide(screen);
		ScreenManager.Instance.Show(this);
		SoundManager.Play(AudioFiles.Instance.musicMenu, true);
	}
}

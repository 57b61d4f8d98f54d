/*
 * Recipe book over the map. Open stacks it at a dish's page. Next and Previous wrap around the
 * dish list of screenMap.comidas, and Play starts that dish's minigame by its id.
 */
using UnityEngine;
using System.Collections.Generic;

public class ScreenRecipe : MonoBehaviour, IScreen
{
	public UILabel labelNome, labelEstado, labelDescricao;
	private int page;

	public void Initialize()
	{
		gameObject.SetActive(false);
	}

	public void Open(int page)
	{
		this.page = page;
		// The labels are filled before the screen is stacked, so the screen never shows stale
		// text.
		ShowPage();
		ScreenManager.Instance.ShowUpon(this);
	}

	void ShowPage()
	{
		Comida comida = ScreenManager.Instance.screenMap.comidas[page];
		labelNome.text = Localization.Get(comida.nome);
		labelEstado.text = Localization.Get(comida.nomeEstado);
		labelDescricao.text = Localization.Get(comida.descricao);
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
			ScreenManager.Instance.Hide(this);
	}

	public void ButtonNext()
	{
		// Wraps to the first page; with 5 dishes, page 4 goes to 0.
		page = (page + 1) % ScreenManager.Instance.screenMap.comidas.Count;
		ShowPage();
	}

	public void ButtonPrevious()
	{
		int count = ScreenManager.Instance.screenMap.comidas.Count;
		// Adding count before subtracting keeps the result non-negative, since C# % keeps the
		// sign; with 5 dishes, page 0 goes to 4.
		page = (page + count - 1) % count;
		ShowPage();
	}

	public void ButtonPlay()
	{
		if (!ScreenManager.Instance.Animating)
			ScreenManager.Instance.StartMinigame(ScreenManager.Instance.screenMap.comidas[page].id);
	}
}

/*
 * On press down, calls ButtonGranulado on the Brigadeiro minigame when granulado is set, otherwise
 * ButtonCoco.
 */
using UnityEngine;

public class ButtonBrigadeiro : MonoBehaviour {

	public bool granulado;

	void OnPress(bool isPressed){
		if (isPressed) {
			if(granulado)
				ScreenManager.Instance.minigameBrigadeiro.ButtonGranulado();
			else
				ScreenManager.Instance.minigameBrigadeiro.ButtonCoco();
		}
	}
}

/*
 * On press down, passes this button's id to the Bauru minigame's ButtonIngredient.
 */
using UnityEngine;

public class ButtonBauru : MonoBehaviour {

	public int id;

	void OnPress(bool isPressed){
		if (isPressed) {
						ScreenManager.Instance.minigameBauru.ButtonIngredient (id);
				}
	}
}

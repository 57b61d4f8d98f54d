/*
 * Plain record of a dish's index, local position and sprite, filled in by its constructor.
 */
using UnityEngine;

public class InfoDish {

	public int index;
	public Vector2 localPosition;
	public UISprite sprite;

	public InfoDish(int index, Vector2 localPosition, UISprite sprite) {
		this.index = index;
		this.localPosition = localPosition;
		this.sprite = sprite;
	}
}

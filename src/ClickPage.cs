/*
 * Plays the flip-page sound when the object is pressed down, not on release.
 */
using UnityEngine;

public class ClickPage : MonoBehaviour
{
	void OnPress (bool isPressed)
	{
		if (isPressed)
			SoundManager.PlaySFX ("flip-page", false, 0, float.MaxValue, float.MaxValue);
	}
}

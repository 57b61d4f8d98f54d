/*
 * Shows a cheese bread baking: up to progress 100 it swells and fades in, and from 100 to 200 it
 * darkens, more so when FromBack is set.
 */
using UnityEngine;

public class PaoDeQueijo : MonoBehaviour {

	public UISprite sprite;
	public UISprite spriteCru;
	public Transform cachedTransform;
	private bool fromBack;
	private float darkness;

	public void SetBakeProgress(float progress) {
		// Example: progress 40 gives scale 1.1 and alpha 40 / 30. Progress 150 becomes 75, so red
		// is (255 - 75) / 255, about 0.71, less darkness; progress of 200 or more changes nothing.
		if (progress <= 100f) {
			float s = 1f + progress * 0.0025f;
			cachedTransform.localScale = new Vector2(s, s);
			sprite.alpha = progress / 30f;
		} else if (progress < 200f) {
			progress -= 100f;
			progress *= 1.5f;
			sprite.color = new Color((255f - progress) / 255f - darkness, (205f - progress) / 255f - darkness, (155f - progress) / 255f - darkness);
		}
	}

	public void FromBack(bool fromBack) {
		if(fromBack)
			darkness = 0.1f;
		else
			darkness = 0f;
	}
}

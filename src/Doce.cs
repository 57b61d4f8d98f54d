/*
 * Only holds references to a sweet's particles, sprites and transform for other code to use.
 */
using UnityEngine;

public class Doce : MonoBehaviour {

	public ParticleSystem particle;
	public ParticleSystemRenderer particleRenderer;
	public UISprite sprite;
	public UISprite spriteConfeito;
	public Transform cachedTransform;

}

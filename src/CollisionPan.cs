/*
 * A collision by any object whose name starts with 'I' plays the pan-hit sound at a random pitch
 * between 0.95 and 1.05.
 */
using UnityEngine;

public class CollisionPan : MonoBehaviour {
	void OnCollisionEnter(Collision col)
	{
		if (col.transform.name[0] == 'I')
		{
			float pitch = Random.Range (0.95f, 1.05f);
			SoundManager.PlaySFX ("hit-pan", false, 0, float.MaxValue, pitch);
		}
	}
}

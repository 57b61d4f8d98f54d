/*
 * Sets the fish moving right at half the given speed: speed 2 gives a velocity of 1 along x.
 */
using UnityEngine;

public class Fish : MonoBehaviour {

	public Rigidbody cachedRigidbody;

	public void Move(float speed) {
		cachedRigidbody.velocity = speed * Vector2.right / 2f;
	}

}

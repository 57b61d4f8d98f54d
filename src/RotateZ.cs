using UnityEngine;

public class RotateZ : MonoBehaviour {
	
	/// <summary>
	/// Degrees per second around Z, independent of frame rate.
	/// </summary>
	public float speed = 4f;
	
	// Update is called once per frame
	void Update () {
		transform.Rotate(Vector3.forward * speed * Time.deltaTime);
	}
}

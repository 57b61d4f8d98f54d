/*
 * Loads the scene at build index 1 as soon as this object starts.
 */
using UnityEngine;

public class Loading : MonoBehaviour {
	private void Start() {
		Application.LoadLevel(1);
	}
}

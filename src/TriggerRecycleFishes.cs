using UnityEngine;

/// <summary>
/// Past the edge where the fish swim out: a fish that enters goes back to its pool.
/// </summary>
public class TriggerRecycleFishes : MonoBehaviour {
	
	void OnTriggerEnter(Collider col) {
		// Only colliders whose name starts with 'F' count as fish.
		if (col.name[0] == 'F') {
			col.transform.Recycle();
		}
	}
}

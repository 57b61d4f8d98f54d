/*
 * Hands any collider whose name starts with 'F' and that enters the hook's trigger to HookedFish.
 */
using UnityEngine;

public class TriggerRodHook : MonoBehaviour {

	public MinigameTucunare minigameTucunare;
	
	void OnTriggerEnter(Collider col) {
		if (col.name[0] == 'F') {
			minigameTucunare.HookedFish (col.transform);
		}
	}
}

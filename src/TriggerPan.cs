/*
 * Reports each item that enters the pan, meaning a collider whose name starts with 'I', to the
 * Baiao minigame; for names over six characters the collider's parent is reported instead.
 */
using UnityEngine;

public class TriggerPan : MonoBehaviour {
	
	public MinigameBaiaoDeDois minigameBaiao;
	
	void OnTriggerEnter(Collider col) {
		if (col.name[0] == 'I') {
			if (col.name.Length > 6) {
				minigameBaiao.ItemFellIntoThePan (col.transform.parent);
			} else {
				minigameBaiao.ItemFellIntoThePan (col.transform);
			}
		}
	}
}

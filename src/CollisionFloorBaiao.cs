/*
 * An item whose name starts with 'I' that hits the floor fades out over one second and is then
 * recycled; for names over six characters its parent is faded and recycled instead.
 */
using UnityEngine;
using DG.Tweening;

public class CollisionFloorBaiao : MonoBehaviour {
	void OnCollisionEnter (Collision col)
	{
		if (col.transform.name[0] == 'I' && col.transform != null) 
		{
			if (col.transform.name.Length > 6) 
			{
				col.transform.parent.GetComponent<UISprite>().DOFade (0f, 1f).OnComplete (
					() => {
						col.transform.parent.Recycle();
					}
				);
			} 
			else 
			{
				col.transform.GetComponent<UISprite> ().DOFade (0f, 1f).OnComplete (
					() => {
						col.transform.Recycle();
					}
				);
			}
		}
	}

	void Recycle(Transform item) {
		item.Recycle();
	}
}

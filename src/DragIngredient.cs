/*
 * Lets an ingredient be dragged onto the Caribeu minigame's dish. Starting a drag moves the item
 * under the dish and shows it. If it is dropped within minimumDistanceDish of the dish center, it
 * goes to AddIngredient with its collider off; otherwise it returns to its starting parent and
 * position and is almost hidden again. Reset puts it back the same way, without a sound.
 */
using UnityEngine;

public class DragIngredient : UIDragDropItem {

	private Vector2 originalPosition;
	public int index;
	private UISprite sprite;
	private Transform parent;
	public int minimumDistanceDish;

	/// <summary>
	/// Sets the drag base class's cached transform and colliders here and records the start
	/// position that OnDragEnd and Reset return the item to.
	/// </summary>
	protected override void Awake() {
		sprite = GetComponent<UISprite> ();
		mTrans = transform;
		parent = mTrans.parent;
		mCollider = gameObject.GetComponent<Collider>();
		mCollider2D = gameObject.GetComponent<Collider2D>();
		originalPosition = mTrans.localPosition;
	}
	
	/// <summary>
	/// Reparenting, the sound and the alpha change happen before the checks below, so they take
	/// effect even when dragging does not start.
	/// </summary>
	protected override void OnDragStart (){
		mTrans.parent = ScreenManager.Instance.minigameCaribeu.dish;
		SoundManager.PlaySFX ("touch-food", false, 0, float.MaxValue, float.MaxValue);
		sprite.alpha = 1f;

		if (!interactable) return;
		if (!enabled || mTouch != UICamera.currentTouch) return;
		// A horizontal restriction needs the touch to have moved at least as far in x as in y, and
		// a vertical one the reverse; press-and-hold never starts a drag here.
		if (restriction != UIDragDropItem.Restriction.None)
		{
			if (restriction == UIDragDropItem.Restriction.Horizontal)
			{
				Vector2 totalDelta = mTouch.totalDelta;
				if (Mathf.Abs(totalDelta.x) < Mathf.Abs(totalDelta.y)) return;
			}
			else if (restriction == UIDragDropItem.Restriction.Vertical)
			{
				Vector2 totalDelta = mTouch.totalDelta;
				if (Mathf.Abs(totalDelta.x) > Mathf.Abs(totalDelta.y)) return;
			}
			else if (restriction == UIDragDropItem.Restriction.PressAndHold) return;
		}
		StartDragging();
    }

	protected override void OnDragEnd (){
		float dist = Vector2.Distance (ScreenManager.Instance.minigameCaribeu.dishCenter.localPosition, mTrans.localPosition);
		// Example: with minimumDistanceDish 80, a drop 50 units from the dish center counts as on
		// the dish.
		if (dist < minimumDistanceDish) {
			GetComponent<BoxCollider>().enabled = false;
			ScreenManager.Instance.minigameCaribeu.AddIngredient(this);
			SoundManager.PlaySFX ("touch-food", false, 0, float.MaxValue, float.MaxValue);
		} else {
			mTrans.parent = parent;
			// Alpha 0.01 rather than 0 is the same resting state that Reset uses.
			sprite.alpha = 0.01f;
			GetComponent<BoxCollider>().enabled = true;
			mTrans.localPosition = originalPosition;
			
			SoundManager.PlaySFX ("cancel", false, 0, float.MaxValue, float.MaxValue);
		}
	}
	
	public void Reset() {
		sprite.alpha = 0.01f;
		mTrans.parent = parent;
		mTrans.localPosition = originalPosition;
		mCollider.enabled = true;
	}
}

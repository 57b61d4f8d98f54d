/*
 * Extension helpers that replace one axis of a Transform's localPosition and keep the other two.
 */
using UnityEngine;

public static class TransformExtensions
{
	public static void SetLocalPositionX(this Transform transform, float x)
	{
		// localPosition returns a Vector3 copy (a struct), so it is changed and then assigned
		// back.
		Vector3 position = transform.localPosition;
		position.x = x;
		transform.localPosition = position;
	}

	public static void SetLocalPositionY(this Transform transform, float y)
	{
		Vector3 position = transform.localPosition;
		position.y = y;
		transform.localPosition = position;
	}
}

/*
 * Keeps one shared AnimationCurve in the scene. Instance returns the object set in Awake, or
 * searches the scene for one if it is read before Awake has run.
 */
using UnityEngine;

public class AnimationCurves : MonoBehaviour {

	public AnimationCurve animationCurveUpDownUp;

	private static AnimationCurves instance;

	public static AnimationCurves Instance {
		get {
			if(instance == null) {
				instance = GameObject.FindObjectOfType(typeof(AnimationCurves)) as AnimationCurves;
			}
			return instance;
		}
	}

	void Awake () {
		instance = this;
	}

}

/*
 * Sets up minigame 9: score, goal, clock, a points label at alpha 0, the eye and arm, the rod
 * line, a hook with a trigger, a fishes parent, a recycle trigger to the right, and four inactive
 * fish prefabs with physics.
 */
using UnityEngine;

public static partial class Scene
{
	static MinigameTucunare BuildTucunare(Transform parent)
	{
		MinigameTucunare game = Minigame<MinigameTucunare>(parent);
		Transform t = game.transform;
		game.minigameId = 9;
		game.dialogue = Script(9);
		game.labelScore = Label("LabelScore", t, "0");
		game.labelGoal = Label("LabelGoal", t);
		game.clock = Obj("Clock", t).transform;
		game.spriteClock = Sprite("SpriteClock", game.clock);
		game.labelTime = Label("LabelTime", game.clock);
		game.labelPoints = Label("LabelPoints", t);
		// At alpha 0 the points label is skipped by Show until its alpha is raised.
		game.labelPoints.alpha = 0;
		game.colorCorrect = new Color(0.2f, 0.8f, 0.2f);
		game.colorWrong = new Color(0.9f, 0.2f, 0.2f);
		game.spriteEye = Sprite("SpriteEye", t);
		game.arm = Sprite("Arm", t).transform;
		// The path and curve are empty, so the arm has no rotation points.
		game.pathArmRotate = new Vector3[0];
		game.curveAnimationArm = new AnimationCurve();
		game.spriteRodLine = Sprite("SpriteRodLine", t);
		game.hook = Sprite("Hook", t).transform;
		game.hook.localPosition = At(200, 150);
		game.hook.gameObject.AddComponent<BoxCollider>();
		// The hook's TriggerRodHook is given the minigame. A trigger command naming Hook and a
		// fish sends OnTriggerEnter to the hook with that fish's collider.
		game.hook.gameObject.AddComponent<TriggerRodHook>().minigameTucunare = game;
		game.spriteHookAnimate = Obj("SpriteHookAnimate", game.hook);
		game.fishPositionHook = Obj("FishPosition", game.hook).transform;
		game.fishesParent = Obj("Fishes", t).transform;
		GameObject recycle = Obj("TriggerRecycleFishes", t);
		recycle.AddComponent<BoxCollider>();
		// AddComponent returns the component, so this transform is the recycle object's own, which
		// moves to (1100, 0).
		recycle.AddComponent<TriggerRecycleFishes>().transform.localPosition = At(1100, 0);

		string[] kinds = { "Tucunare", "Piranha", "Pacu", "Lambari" };
		game.fishes = new Transform[kinds.Length];
		Transform prefabs = Obj("Prefabs", t, false).transform;
		for (int i = 0; i < kinds.Length; i++)
		{
			GameObject fish = Sprite("Fish" + kinds[i], prefabs).gameObject;
			fish.AddComponent<BoxCollider>();
			Rigidbody body = fish.AddComponent<Rigidbody>();
			// Fish bodies ignore gravity, and each Fish keeps its own body in cachedRigidbody.
			body.useGravity = false;
			fish.AddComponent<Fish>().cachedRigidbody = body;
			game.fishes[i] = fish.transform;
		}
		Button(game, "ButtonPause");
		return game;
	}
}

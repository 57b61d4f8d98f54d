/*
 * Sets up minigame 2: score and goal labels, a belt object, a time bar, two topping materials, a
 * pause button, an inactive candy prefab and two topping buttons. The candy goes to doce by its
 * transform, and each button carries ButtonBrigadeiro with its granulado flag.
 */
using UnityEngine;

public static partial class Scene
{
	static MinigameBrigadeiro BuildBrigadeiro(Transform parent)
	{
		MinigameBrigadeiro game = Minigame<MinigameBrigadeiro>(parent);
		game.minigameId = 2;
		game.dialogue = Script(2);
		Transform t = game.transform;
		game.labelScore = Label("LabelScore", t);
		game.labelGoal = Label("LabelGoal", t);
		game.esteira = Obj("Esteira", t).transform;
		game.timeBar = Obj("TimeBar", t).AddComponent<UIProgressBar>();
		// The two materials differ only by name, since no shader or texture is set.
		game.materialGranulado = new Material { name = "granulado" };
		game.materialCoco = new Material { name = "coco" };
		Button(game, "ButtonPause").transform.localPosition = At(850, 450);

		// The candy prefab, pooled by the minigame.
		Doce doce = Obj("Doce", t, false).AddComponent<Doce>();
		doce.cachedTransform = doce.transform;
		doce.sprite = Sprite("Sprite", doce.transform);
		doce.spriteConfeito = Sprite("Confeito", doce.transform);
		GameObject particles = Obj("Particles", doce.transform);
		// The particle system and its renderer share one child, so the candy's effect moves with
		// it.
		doce.particle = particles.AddComponent<ParticleSystem>();
		doce.particleRenderer = particles.AddComponent<ParticleSystemRenderer>();
		game.doce = doce.transform;

		// The topping buttons act on press (ButtonBrigadeiro), so their UIButton calls nothing on click.
		foreach (bool granulado in new[] { true, false })
		{
			GameObject go = Obj(granulado ? "ButtonGranulado" : "ButtonCoco", t);
			go.transform.localPosition = At(granulado ? -300 : 300, -380);
			go.AddComponent<UISprite>().spriteName = go.name;
			go.AddComponent<BoxCollider>();
			go.AddComponent<UIButton>();
			// The flag picks the topping: true on the left button at x -300, and false on the
			// right one at x 300.
			go.AddComponent<ButtonBrigadeiro>().granulado = granulado;
		}
		return game;
	}
}

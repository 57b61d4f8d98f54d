// Stand-in for the tween library (DG.Tweening): a tween moves its value linearly each frame,
// after its delay, on scaled time or, with SetUpdate(true), on unscaled time; Kill by id.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
	public delegate void TweenCallback();

	public class Tweener
	{
		internal object id;
		internal float delay, duration, elapsed;
		internal bool independent, started;
		internal Func<Action<float>> begin;
		internal Action<float> apply;
		internal TweenCallback onComplete;

		public Tweener SetDelay(float seconds) { delay = seconds; return this; }
		public Tweener SetId(object tweenId) { id = tweenId; return this; }
		public Tweener SetUpdate(bool isIndependentUpdate) { independent = isIndependentUpdate; return this; }
		public Tweener OnComplete(TweenCallback action) { onComplete = action; return this; }

		internal bool Update(float dt)
		{
			elapsed += dt;
			if (elapsed < delay) return false;
			if (!started) { started = true; apply = begin(); }
			// Progress is linear here, with no easing; a DOTween tween without SetEase uses the
			// library's default ease, which is OutQuad unless the settings change it.
			float t = duration <= 0 ? 1 : Math.Min(1, (elapsed - delay) / duration);
			apply(t);
			return t >= 1;
		}

		internal void Complete()
		{
			if (!started) { started = true; apply = begin(); }
			apply(1);
			if (onComplete != null) onComplete();
		}
	}

	public static class DOTween
	{
		static readonly List<Tweener> tweens = new List<Tweener>();

		static DOTween()
		{
			Engine.OnFrame += Update;
			Engine.OnReset += tweens.Clear;
		}

		public static void Init() { }

		/// <summary>Tweens a float from its value when the tween starts to endValue.</summary>
		public static Tweener To(Func<float> getter, Action<float> setter, float endValue, float duration)
		{
			return Add(duration, () => { float from = getter(); return t => setter(from + (endValue - from) * t); });
		}

		internal static Tweener Add(float duration, Func<Action<float>> begin)
		{
			Tweener tween = new Tweener { duration = duration, begin = begin };
			tweens.Add(tween);
			return tween;
		}

		/// <summary>Removes the tweens with that id; with complete, each first jumps to its end.</summary>
		public static int Kill(object id, bool complete = false)
		{
			List<Tweener> killed = tweens.FindAll(t => Equals(t.id, id));
			tweens.RemoveAll(killed.Contains);
			if (complete) foreach (Tweener t in killed) t.Complete();
			return killed.Count;
		}

		static void Update()
		{
			foreach (Tweener t in tweens.ToArray())
				if (tweens.Contains(t) && t.Update(t.independent ? Time.unscaledDeltaTime : Time.deltaTime))
				{
					tweens.Remove(t);
					if (t.onComplete != null) t.onComplete();
				}
		}
	}

	public static class ShortcutExtensions
	{
		public static Tweener DOFade(this UIWidget widget, float endValue, float duration)
		{
			return DOTween.To(() => widget.alpha, a => widget.alpha = a, endValue, duration);
		}

		public static Tweener DOLocalMoveX(this Transform transform, float endValue, float duration)
		{
			return DOTween.To(() => transform.localPosition.x, transform.SetLocalPositionX, endValue, duration);
		}

		public static Tweener DOLocalMoveY(this Transform transform, float endValue, float duration)
		{
			return DOTween.To(() => transform.localPosition.y, transform.SetLocalPositionY, endValue, duration);
		}

		public static Tweener DOScale(this Transform transform, Vector3 endValue, float duration)
		{
			return DOTween.Add(duration, () =>
			{
				Vector3 from = transform.localScale;
				return t => transform.localScale = from + (endValue - from) * t;
			});
		}
	}
}

// Stand-in for DOTween (DG.Tweening): the tweens, settings and Transform shortcuts the game calls, run by a component of its own.
using System;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening.Core;

namespace DG.Tweening.Core {
	public delegate T DOGetter<out T>();
	public delegate void DOSetter<in T>(T pNewValue);

	/// <summary>Advances every live tween once a frame on the scaled Time.deltaTime.</summary>
	public class DOTweenComponent : MonoBehaviour {
		/// <summary>
		/// Tweens run only in Update here, while DOTween can also run them in LateUpdate,
		/// FixedUpdate or manually.
		/// </summary>
		void Update() {
			foreach (Tween t in new List<Tween>(DOTween.tweens))
				if (t.active)
					t.Step(Time.deltaTime);
		}
	}
}

namespace DG.Tweening.Plugins.Options {
	/// <summary>
	/// Empty here, while DOTween's PathOptions holds path settings.
	/// </summary>
	public struct PathOptions { }
}

namespace DG.Tweening {
	public delegate void TweenCallback();
	/// <summary>
	/// Only three eases exist here, and any ease besides Linear and InBack runs as OutQuad;
	/// DOTween's Ease enum has many more, so the numeric values differ.
	/// </summary>
	public enum Ease { Linear, InBack, OutQuad }
	public enum PathType { Linear, CatmullRom }
	public enum PathMode { Full3D }
	public enum RotateMode { WorldAxisAdd }

	public abstract class Tween {
		internal bool active, started, hasTarget, speedBased, from;
		internal UnityEngine.Object target;
		internal float duration, delay, elapsed, length;
		internal Ease ease = Ease.OutQuad;
		internal AnimationCurve curve;
		internal TweenCallback onComplete;
		internal Func<bool, float> begin;	// takes the start value (from = swap ends); returns the distance covered
		internal Action<float> apply;	// sets the value for an eased fraction (may leave 0..1)

		internal void Begin() {
			if (started) return;
			started = true;
			length = begin(from);
			if (speedBased) duration = duration > 0 ? length / duration : 0;
		}

		internal void Step(float dt) {
			if (hasTarget && target == null) { Remove(); return; }
			if (delay > 0) {
				delay -= dt;
				if (delay > 0) return;
				dt = -delay;
				delay = 0;
			}
			Begin();
			elapsed += dt;
			if (elapsed < duration) { apply(Eased(elapsed / duration)); return; }
			elapsed = duration;
			Complete();
		}

		internal void Complete() {
			Begin();
			apply(Eased(1));
			Remove();
			if (onComplete != null) onComplete();
		}

		internal void Remove() {
			active = false;
			DOTween.tweens.Remove(this);
		}

		float Eased(float t) {
			if (curve != null) return curve.Evaluate(t);
			switch (ease) {
				case Ease.Linear: return t;
				case Ease.InBack: return t * t * (2.70158f * t - 1.70158f);
				default: return t * (2 - t);
			}
		}
	}

	public class Tweener : Tween { }

	public class TweenParams {
		internal Ease ease = Ease.OutQuad;
		internal AnimationCurve curve;
		public TweenParams SetEase(Ease e) { ease = e; curve = null; return this; }
		public TweenParams SetEase(AnimationCurve c) { curve = c; return this; }
	}

	public static class DOTween {
		internal static readonly List<Tween> tweens = new List<Tween>();
		static DOTweenComponent runner;

		public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration) {
			return Vector(null, duration, () => new Vector3(getter(), 0, 0), v => setter(v.x), new Vector3(endValue, 0, 0));
		}

		public static Tweener ToAlpha(DOGetter<Color> getter, DOSetter<Color> setter, float endValue, float duration) {
			return Vector(null, duration, () => new Vector3(getter().a, 0, 0),
				v => { Color c = getter(); c.a = v.x; setter(c); }, new Vector3(endValue, 0, 0));
		}

		/// <summary>A tween of a Vector3 value (floats ride in x) from its value at the start to end.</summary>
		internal static Tweener Vector(UnityEngine.Object target, float duration, Func<Vector3> get, Action<Vector3> set, Vector3 end) {
			Vector3 a = Vector3.zero, b = end;
			return Add(new Tweener(), target, duration, from => {
				a = get();
				b = end;
				if (from) { b = a; a = end; set(a); }
				return (b - a).magnitude;
			}, f => set(a + (b - a) * f));
		}

		internal static T Add<T>(T t, UnityEngine.Object target, float duration, Func<bool, float> begin, Action<float> apply) where T : Tween {
			if (runner == null) {
				tweens.Clear();
				GameObject go = new GameObject("[DOTween]");
				UnityEngine.Object.DontDestroyOnLoad(go);
				runner = go.AddComponent<DOTweenComponent>();
			}
			t.target = target;
			t.hasTarget = target != null;
			t.duration = duration;
			t.begin = begin;
			t.apply = apply;
			t.active = true;
			tweens.Add(t);
			return t;
		}
	}
}

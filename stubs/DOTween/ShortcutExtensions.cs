// Stand-in for DOTween's extension methods: Transform shortcuts (DOPath, DOLocalMove, DOScale, DORotate) and tween settings.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening {
	public static class ShortcutExtensions {
		public static Tweener DOLocalMove(this Transform t, Vector3 endValue, float duration) {
			return DOTween.Vector(t, duration, () => t.localPosition, v => t.localPosition = v, endValue);
		}

		public static Tweener DOLocalMoveY(this Transform t, float endValue, float duration) {
			return DOTween.Vector(t, duration, () => new Vector3(t.localPosition.y, 0, 0),
				v => { Vector3 p = t.localPosition; p.y = v.x; t.localPosition = p; }, new Vector3(endValue, 0, 0));
		}

		public static Tweener DOScale(this Transform t, float endValue, float duration) {
			return DOTween.Vector(t, duration, () => t.localScale, v => t.localScale = v, new Vector3(endValue, endValue, endValue));
		}

		/// <summary>WorldAxisAdd: adds endValue (degrees) to eulerAngles, step by step, so other rotations still apply.</summary>
		public static Tweener DORotate(this Transform t, Vector3 endValue, float duration, RotateMode mode) {
			Vector3 done = Vector3.zero;
			return DOTween.Vector(t, duration, () => { done = Vector3.zero; return done; },
				v => { t.eulerAngles = t.eulerAngles + (v - done); done = v; }, endValue);
		}

		/// <summary>Moves position at constant speed along the path from the current position (unless it is the first node) through the nodes
		/// (Catmull-Rom sampled at resolution points a segment, or straight lines).</summary>
		public static Tweener DOPath(this Transform t, Vector3[] path, float duration, PathType pathType = PathType.Linear,
			PathMode pathMode = PathMode.Full3D, int resolution = 10) {
			List<Vector3> pts = new List<Vector3>();
			List<float> dist = new List<float>();
			return DOTween.Add(new Tweener(), t, duration, from => {
				List<Vector3> p = new List<Vector3>(path);
				if (path.Length == 0 || Vector3.Distance(path[0], t.position) > 0.001f)
					p.Insert(0, t.position);
				pts.Clear();
				if (pathType == PathType.CatmullRom && resolution > 0) {
					for (int i = 0; i < p.Count - 1; i++)
						for (int j = 0; j < resolution; j++)
							pts.Add(CatmullRom(p[i > 0 ? i - 1 : 0], p[i], p[i + 1], p[i + 2 < p.Count ? i + 2 : i + 1], (float)j / resolution));
					pts.Add(p[p.Count - 1]);
				} else
					pts.AddRange(p);
				if (from) pts.Reverse();
				dist.Clear();
				dist.Add(0);
				for (int i = 1; i < pts.Count; i++)
					dist.Add(dist[i - 1] + Vector3.Distance(pts[i - 1], pts[i]));
				return dist[dist.Count - 1];
			}, f => {
				float d = Math.Max(0, Math.Min(1, f)) * dist[dist.Count - 1];
				int i = 1;
				while (i < pts.Count - 1 && dist[i] < d) i++;
				if (i >= pts.Count) { t.position = pts[0]; return; }
				float seg = dist[i] - dist[i - 1];
				t.position = pts[i - 1] + (pts[i] - pts[i - 1]) * (seg > 0 ? (d - dist[i - 1]) / seg : 1);
			});
		}

		static Vector3 CatmullRom(Vector3 p0, Vector3 p1, Vector3 p2, Vector3 p3, float t) {
			return (p1 * 2 + (p2 - p0) * t + (p0 * 2 - p1 * 5 + p2 * 4 - p3) * (t * t) + (p1 * 3 - p0 - p2 * 3 + p3) * (t * t * t)) * 0.5f;
		}
	}

	public static class TweenSettingsExtensions {
		public static T SetEase<T>(this T t, Ease ease) where T : Tween {
			if (t != null) { t.ease = ease; t.curve = null; }
			return t;
		}

		public static T SetEase<T>(this T t, AnimationCurve curve) where T : Tween {
			if (t != null) t.curve = curve;
			return t;
		}

		public static T SetAs<T>(this T t, TweenParams p) where T : Tween {
			if (t != null && p != null) { t.ease = p.ease; t.curve = p.curve; }
			return t;
		}

		/// <summary>The duration given becomes a speed: duration = distance / speed, fixed when the tween starts.</summary>
		public static T SetSpeedBased<T>(this T t) where T : Tween {
			if (t != null) t.speedBased = true;
			return t;
		}

		public static T SetDelay<T>(this T t, float delay) where T : Tween {
			if (t != null) t.delay = delay;
			return t;
		}

		public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween {
			if (t != null) t.onComplete = action;
			return t;
		}

		/// <summary>Runs from the end value given to the value found at the start.</summary>
		public static T From<T>(this T t) where T : Tween {
			if (t != null) t.from = true;
			return t;
		}
	}

	public static class TweenExtensions {
		/// <summary>Removes the tween; with complete it first jumps to the end and runs OnComplete. Nothing on null.</summary>
		public static void Kill(this Tween t, bool complete = false) {
			if (t == null || !t.active) return;
			if (complete) t.Complete();
			else t.Remove();
		}

		/// <summary>Starts the tween now (start value taken), so PathLength is known.</summary>
		public static void ForceInit(this Tween t) {
			if (t != null && t.active) t.Begin();
		}

		/// <summary>Length of the path (or distance) once started; 0 before.</summary>
		public static float PathLength(this Tween t) {
			return t != null ? t.length : 0;
		}

		/// <summary>Elapsed part of the duration, 0..1, delay excluded.</summary>
		public static float ElapsedPercentage(this Tween t) {
			if (t == null || !t.started) return 0;
			return t.duration > 0 ? Math.Min(1, t.elapsed / t.duration) : 1;
		}
	}
}

// Stand-in for the Unity engine's player loop, which the host calls: waking, frames, Invoke, 2D triggers, destruction, cloning.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		class Invocation {
			public MonoBehaviour target;
			public string method;
			public double time;
			public float repeat;
		}

		const BindingFlags ALL = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Object> doomed = new List<Object>();
		static readonly List<Invocation> invocations = new List<Invocation>();
		static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		/// <summary>
		/// One frame: Start where due, Update, due Invoke calls, trigger enters, then the frame's destructions.
		/// </summary>
		public static void RunFrame(float seconds) {
			Input.BeginFrame();
			Time.Advance(seconds);
			List<Behaviour> behaviours = objects.SelectMany(o => o.components).OfType<Behaviour>().ToList();
			foreach (Behaviour b in behaviours)
				if (Runs(b) && !b.started) {
					b.started = true;
					Send(b, "Start");
				}
			foreach (Behaviour b in behaviours)
				if (Runs(b) && b.started) Send(b, "Update");
			RunInvokes();
			// Triggers are checked after Update here, whereas Unity sends OnTriggerEnter2D in its
			// physics step, before Update.
			RunTriggers();
			DestroyDoomed();
		}

		/// <summary>
		/// Destroys every object at once and starts time again, so a new scene can be built.
		/// </summary>
		public static void Reset() {
			doomed.AddRange(objects.Where(o => o.transform.parent == null));
			DestroyDoomed();
			invocations.Clear();
			touching.Clear();
			Time.timeScale = 1f;
			Time.Restart();
			Input.BeginFrame();
		}

		static bool Runs(Behaviour b) {
			return !b.destroyed && b.enabled && b.awoken && b.gameObject.activeInHierarchy;
		}

		internal static void Send(Component target, string message, object argument = null) {
			Type type = target.GetType();
			if (!methods.TryGetValue((type, message), out MethodInfo method)) {
				for (Type t = type; method == null && t != null; t = t.BaseType)
					method = t.GetMethods(ALL).FirstOrDefault(m => m.Name == message && m.GetParameters().Length == (argument == null ? 0 : 1));
				methods[(type, message)] = method;
			}
			if (method == null) return;
			try {
				// The return value is dropped, so an IEnumerator Start never runs as a coroutine,
				// as it would in Unity.
				method.Invoke(target, argument == null ? null : new[] { argument });
			} catch (TargetInvocationException e) {
				Debug.LogError(e.InnerException);
			}
		}

		static IEnumerable<GameObject> Tree(GameObject root, bool activeOnly) {
			if (activeOnly && !root.activeSelf) yield break;
			yield return root;
			foreach (Transform child in root.transform.children.ToList())
				foreach (GameObject o in Tree(child.gameObject, activeOnly))
					yield return o;
		}

		static List<Behaviour> BehavioursOf(GameObject root, bool activeOnly) {
			return Tree(root, activeOnly).SelectMany(o => o.components).OfType<Behaviour>().ToList();
		}

		/// <summary>
		/// Awake on every component of the active hierarchy that has not had it, then OnEnable.
		/// </summary>
		internal static void Activate(GameObject root) {
			List<Behaviour> behaviours = BehavioursOf(root, true);
			foreach (Behaviour b in behaviours)
				if (!b.awoken && !b.destroyed) {
					b.awoken = true;
					Send(b, "Awake");
				}
			foreach (Behaviour b in behaviours)
				if (b.awoken && !b.destroyed) SyncEnabled(b);
		}

		internal static void Deactivate(GameObject root) {
			foreach (Behaviour b in BehavioursOf(root, false))
				SyncEnabled(b);
		}

		internal static void SyncEnabled(Behaviour b) {
			bool on = b.enabled && !b.destroyed && b.gameObject.activeInHierarchy;
			if (on == b.onEnableCalled) return;
			b.onEnableCalled = on;
			Send(b, on ? "OnEnable" : "OnDisable");
		}

		internal static void AddInvoke(MonoBehaviour target, string method, float delay, float repeat) {
			invocations.Add(new Invocation { target = target, method = method, time = Time.now + delay, repeat = repeat });
		}

		internal static void CancelInvoke(MonoBehaviour target, string method) {
			invocations.RemoveAll(i => i.target == (object)target && (method == null || i.method == method));
		}

		static void RunInvokes() {
			foreach (Invocation call in invocations.Where(i => i.time <= Time.now + 1e-6).OrderBy(i => i.time).ToList()) {
				if (!invocations.Contains(call)) continue;
				if (call.target.destroyed || call.repeat <= 0) invocations.Remove(call);
				else call.time += call.repeat;
				if (!call.target.destroyed) Send(call.target, call.method);
			}
		}

		static void RunTriggers() {
			List<Collider2D> colliders = objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<Collider2D>().Where(c => c.enabled).ToList();
			HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
			List<(Collider2D, Collider2D)> enters = new List<(Collider2D, Collider2D)>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++) {
					Collider2D a = colliders[i], b = colliders[j];
					// Any two enabled colliders on different objects count here; Unity also needs
					// a Rigidbody2D on one side and a trigger collider, and it sends Stay and Exit
					// messages, which this stub never does.
					if (a.gameObject == b.gameObject || !a.bounds.Intersects(b.bounds)) continue;
					now.Add((a, b));
					if (!touching.Contains((a, b))) enters.Add((a, b));
				}
			touching = now;
			foreach ((Collider2D a, Collider2D b) in enters) {
				SendAll(a.gameObject, b);
				SendAll(b.gameObject, a);
			}
		}

		static void SendAll(GameObject target, Collider2D other) {
			foreach (MonoBehaviour script in target.components.OfType<MonoBehaviour>().ToList())
				if (!script.destroyed) Send(script, "OnTriggerEnter2D", other);
		}

		static void DestroyDoomed() {
			while (doomed.Count > 0) {
				List<Object> batch = doomed.ToList();
				doomed.Clear();
				foreach (Object o in batch) {
					if (o.destroyed) continue;
					if (o is GameObject root) {
						List<GameObject> tree = Tree(root, false).ToList();
						root.transform.SetParent(null, false);
						tree.ForEach(g => g.components.ToList().ForEach(Kill));
						tree.ForEach(g => { g.destroyed = true; objects.Remove(g); });
					} else if (o is Component c && !(c is Transform)) {
						Kill(c);
						c.gameObject.components.Remove(c);
					} else o.destroyed = true;
				}
			}
		}

		static void Kill(Component c) {
			if (c is Behaviour b) {
				if (b.onEnableCalled) {
					b.onEnableCalled = false;
					Send(b, "OnDisable");
				}
				if (b.awoken) Send(b, "OnDestroy");
			}
			c.destroyed = true;
		}

		static IEnumerable<FieldInfo> SerializedFields(Type type) {
			for (Type t = type; t != typeof(Component) && t != null; t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(ALL))
					if ((f.IsPublic || f.IsDefined(typeof(SerializeField))) && !f.IsInitOnly && !f.IsStatic)
						yield return f;
		}

		/// <summary>
		/// As the engine's serializer does: null arrays, lists and strings become empty ones.
		/// </summary>
		internal static void FillSerialized(Component component) {
			foreach (FieldInfo f in SerializedFields(component.GetType())) {
				if (f.GetValue(component) != null) continue;
				Type t = f.FieldType;
				if (t == typeof(string)) f.SetValue(component, "");
				else if (t.IsArray) f.SetValue(component, Array.CreateInstance(t.GetElementType(), 0));
				else if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(component, Activator.CreateInstance(t));
			}
		}

		/// <summary>
		/// Copies the hierarchy with its components and serialized fields; references into the original
		/// point at the copy's own parts. The copy is active and wakes at once.
		/// </summary>
		internal static T Clone<T>(T original, Vector3? position, Quaternion? rotation) where T : Object {
			GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = CopyTree(source, null, map);
			copy.activeSelf = false;
			copy.name = source.name + "(Clone)";
			foreach (KeyValuePair<Object, Object> pair in map.ToList())
				if (pair.Key is Component part && !(part is Transform))
					foreach (FieldInfo f in SerializedFields(part.GetType()))
						f.SetValue(pair.Value, Remap(f.GetValue(part), map));
			copy.transform.position = position ?? source.transform.position;
			if (rotation.HasValue) copy.transform.rotation = rotation.Value;
			// The copy is always made active, whereas Unity gives the clone the source's own
			// active state.
			copy.SetActive(true);
			return (T)map[original];
		}

		static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map) {
			GameObject copy = new GameObject(source.name);
			copy.tag = source.tag;
			copy.activeSelf = source.activeSelf;
			copy.transform.SetParent(parent, false);
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localScale = source.transform.localScale;
			copy.transform.eulerAngles = source.transform.eulerAngles;
			map[source] = copy;
			map[source.transform] = copy.transform;
			foreach (Component part in source.components.Where(c => !(c is Transform))) {
				Component clone = (Component)Activator.CreateInstance(part.GetType(), true);
				copy.Attach(clone);
				if (part is Behaviour b) ((Behaviour)clone).enabled = b.enabled;
				map[part] = clone;
			}
			foreach (Transform child in source.transform.children)
				CopyTree(child.gameObject, copy.transform, map);
			return copy;
		}

		static object Remap(object value, Dictionary<Object, Object> map) {
			if (value is Object o) return map.TryGetValue(o, out Object mapped) ? mapped : o;
			if (value is Array array) {
				Array copy = (Array)array.Clone();
				for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(array.GetValue(i), map), i);
				return copy;
			}
			if (value is IList list && value.GetType().IsGenericType) {
				IList copy = (IList)Activator.CreateInstance(value.GetType());
				foreach (object item in list) copy.Add(Remap(item, map));
				return copy;
			}
			// Any other value, such as an instance of a plain serializable class, stays shared
			// with the original, whereas Unity's serializer gives the copy its own.
			return value;
		}
	}
}

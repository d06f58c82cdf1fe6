// Stand-in for UnityEngine.Object: a name, cloning and end-of-frame destruction; a destroyed object equals null.
namespace UnityEngine {
	public class Object {
		string objectName;
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		public static T Instantiate<T>(T original) where T : Object {
			return Engine.Clone(original, null, null);
		}

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object {
			return Engine.Clone(original, position, rotation);
		}

		public static void Destroy(Object obj) {
			if (obj) Engine.doomed.Add(obj);
		}

		/// <summary>
		/// Empty body, so Reset still destroys the object, unlike Unity, where it survives a scene
		/// load.
		/// </summary>
		public static void DontDestroyOnLoad(Object target) {
		}

		static bool IsNull(Object o) {
			return (object)o == null || o.destroyed;
		}

		public static bool operator ==(Object a, Object b) {
			if (IsNull(a) || IsNull(b)) return IsNull(a) && IsNull(b);
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) {
			return !(a == b);
		}

		public static implicit operator bool(Object o) {
			return !IsNull(o);
		}
	}
}

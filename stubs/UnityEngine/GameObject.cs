// Stand-in for UnityEngine.GameObject: components, a tag and the active flag that wakes and sleeps them.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public Transform transform { get; private set; }
		public bool activeSelf { get; internal set; }

		public GameObject() : this("New Game Object") {
		}

		public GameObject(string name) {
			this.name = name;
			activeSelf = true;
			transform = new Transform();
			Attach(transform);
			Engine.objects.Add(this);
		}

		public bool activeInHierarchy {
			get { return activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		internal void Attach(Component component) {
			component.gameObject = this;
			components.Add(component);
		}

		public void SetActive(bool value) {
			bool was = activeInHierarchy;
			activeSelf = value;
			if (!was && activeInHierarchy) Engine.Activate(this);
			else if (was && !activeInHierarchy) Engine.Deactivate(this);
		}

		public T AddComponent<T>() where T : Component {
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type type) {
			// RequireComponent is ignored here, whereas Unity would also add the required
			// component.
			Component component = (Component)Activator.CreateInstance(type, true);
			Engine.FillSerialized(component);
			Attach(component);
			if (activeInHierarchy) Engine.Activate(this);
			return component;
		}

		public T GetComponent<T>() {
			foreach (Component component in components)
				if (component is T found) return found;
			return default(T);
		}
	}
}

// Stand-in for UnityEngine.Behaviour: a component that can be enabled; keeps where it is in its life cycle.
namespace UnityEngine {
	public class Behaviour : Component {
		bool isEnabled = true;
		internal bool awoken, started, onEnableCalled;

		public bool enabled {
			get { return isEnabled; }
			set {
				isEnabled = value;
				if (awoken && gameObject.activeInHierarchy) Engine.SyncEnabled(this);
			}
		}
	}
}

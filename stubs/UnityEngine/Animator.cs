// Stand-in for UnityEngine.Animator: nothing is animated; the parameters the scripts set are kept (a trigger as a bool).
using System.Collections.Generic;

namespace UnityEngine {
	public class Animator : Behaviour {
		public RuntimeAnimatorController runtimeAnimatorController;
		Dictionary<string, object> parameters = new Dictionary<string, object>();

		public void SetInteger(string parameter, int value) { parameters[parameter] = value; }
		public void SetBool(string parameter, bool value) { parameters[parameter] = value; }
		/// <summary>
		/// Trigger stays set until reset here; Unity clears it once a transition consumes it.
		/// </summary>
		public void SetTrigger(string parameter) { parameters[parameter] = true; }
		public void ResetTrigger(string parameter) { parameters[parameter] = false; }

		public int GetInteger(string parameter) {
			return parameters.TryGetValue(parameter, out object value) ? (int)value : 0;
		}

		public bool GetBool(string parameter) {
			return parameters.TryGetValue(parameter, out object value) && (bool)value;
		}

		public void Rebind() {
			parameters.Clear();
		}
	}
}

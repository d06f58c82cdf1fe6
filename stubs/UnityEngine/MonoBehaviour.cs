// Stand-in for UnityEngine.MonoBehaviour: a script component; calls its methods by name later on scaled time.
namespace UnityEngine {
	public class MonoBehaviour : Behaviour {
		public void Invoke(string methodName, float time) {
			Engine.AddInvoke(this, methodName, time, 0f);
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate) {
			Engine.AddInvoke(this, methodName, time, repeatRate);
		}

		public void CancelInvoke() {
			Engine.CancelInvoke(this, null);
		}

		public void CancelInvoke(string methodName) {
			Engine.CancelInvoke(this, methodName);
		}
	}
}

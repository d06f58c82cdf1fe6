// Stand-in for UnityEngine.ParticleSystem: nothing is drawn; it only knows whether it plays.
namespace UnityEngine {
	public class ParticleSystem : Component {
		public bool isPlaying { get; private set; }

		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}
}

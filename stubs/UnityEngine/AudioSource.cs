// Stand-in for UnityEngine.AudioSource: nothing is heard; it plays until its clip's length has passed, unless looped.
namespace UnityEngine {
	public class AudioSource : Behaviour {
		public AudioClip clip;
		public float volume = 1f;
		public float pitch = 1f;
		public bool loop;
		bool playing;
		double startedAt;

		public bool isPlaying {
			get { return playing && clip != null && (loop || Time.unscaledNow - startedAt < clip.length); }
		}

		public void Play() {
			playing = true;
			startedAt = Time.unscaledNow;
		}

		public void Stop() {
			playing = false;
		}
	}
}

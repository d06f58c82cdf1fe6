// Stand-in for UnityEngine.Audio.AudioMixer: keeps the exposed levels the scripts set.
using System.Collections.Generic;

namespace UnityEngine.Audio {
	public class AudioMixer : Object {
		Dictionary<string, float> levels = new Dictionary<string, float>();

		public bool SetFloat(string name, float value) {
			levels[name] = value;
			return true;
		}

		public bool GetFloat(string name, out float value) {
			return levels.TryGetValue(name, out value);
		}
	}
}

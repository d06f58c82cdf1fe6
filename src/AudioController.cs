/*
 * Persistent singleton for sound: it keeps a fixed pool of AudioSources copied from a template and
 * a clip lookup by name, and mutes through mixer parameters. Awake builds the dictionary and pool;
 * Start restores the mute state saved in Prefs. PlayClip takes the first idle pooled source, so at
 * most pooledAmount sounds play at once. Mute and unmute calls both set the mixer and write flags
 * to Prefs, and those flags drive the restore on the next start.
 */
using UnityEngine;
using UnityEngine.Audio;
using System.Collections.Generic; 

public class AudioController : MonoBehaviour {


	public static AudioController instance;

	public AudioMixer audioMixer;
	public AudioClip[] audioClips;
	public GameObject sourceTemplate;


	private AudioSource[] sourcePool;
	private Dictionary<string, AudioClip> clipDictionary;


	/// <summary>
	/// Fixed at Awake; raising it later does not grow the pool.
	/// </summary>
	public int pooledAmount = 10; 


	void Awake(){
		if (instance == null) {
			instance = this;
			// The first instance survives scene loads, and later copies are destroyed.
			DontDestroyOnLoad (gameObject);
		} else{
			Destroy (gameObject);
		}

		CreateClipDictionary ();

		PoolAudioSources ();
	}


	void Start () {
		CheckAudioSettings ();
	}

	
	void CreateClipDictionary(){
		
		clipDictionary = new Dictionary<string, AudioClip>();
		for (int i = 0; i < audioClips.Length; i++) {
			// Keyed by the clip asset's name, which is what PlayClip(string) expects; duplicate
			// clip names make Add throw.
			clipDictionary.Add(audioClips[i].name, audioClips[i]);
		}

	}


	void PoolAudioSources(){
		sourcePool = new AudioSource[pooledAmount];

		for (int i = 0; i < pooledAmount; i++) {
			// Parenting each copy under this object means the pooled sources share its
			// DontDestroyOnLoad lifetime.
			GameObject go = Instantiate (sourceTemplate);
			go.transform.SetParent(transform);
			go.name = "PooledAudioSource";
			sourcePool [i] = go.GetComponent<AudioSource>();
		}
	}


	/// <summary>
	/// The "Muted" flags are read before the "Was...Enabled" flags unmute (which clears them), so muted
	/// wins when both are set.
	/// </summary>
	void CheckAudioSettings(){
		Debug.Log ("Checking audio settings");
		bool musicMuted = Prefs.GetBool ("MusicMuted");
		bool soundMuted = Prefs.GetBool ("SoundMuted");

		if (Prefs.GetBool ("WasMusicEnabled")) {
			UnmuteMusic();
		}

		if (Prefs.GetBool ("WasSoundEnabled")) {
			UnmuteSound();
		}

		if (musicMuted) {
			MuteMusic();
			Debug.Log ("Muting music");
		}

		if (soundMuted) {
			MuteSound();
			Debug.Log ("Muting sound");
		}
	
	}
	

	AudioSource GetAudioSource(){

		for (int i = 0; i < sourcePool.Length; i++) {
			// A source is free once it has stopped playing, so a looped clip holds its slot until
			// stopped.
			if(!sourcePool[i].isPlaying){
				return sourcePool[i];
			}
		}
		Debug.LogWarning ("AUDIO SOURCE POOL IS FULLY USED! INCREASE THE POOL TO PLAY MORE SOUNDS SIMULTANEOUSLY");
		return null;
	}	




	public AudioSource PlayClip(string name, float volume = 1.0f, float pitch = 1.0f){
		
		AudioSource source = GetAudioSource ();
		// Returns null when every pooled source is busy, so callers must handle a null source.
		if (source == null)
			return null;
		
		source.volume = volume;
		source.pitch = pitch;

		// Reset here because a source reused after a looped clip would otherwise keep looping.
		source.loop = false;
		
		// An unknown name throws KeyNotFoundException from the dictionary indexer.
		source.clip = clipDictionary [name];
		source.Play ();
		
		return source;
	}


	public AudioSource PlayClip(AudioClip clip, float volume = 1.0f, float pitch = 1.0f, bool isLooped = false){
		
		AudioSource source = GetAudioSource ();
		if (source == null)
			return null;

		source.volume = volume;
		source.pitch = pitch;

		source.clip = clip;
		
		source.loop = isLooped;

		source.Play ();
		
		return source;
	}
	


	public void MuteSound(){
		// -100 dB on the exposed mixer parameter is effectively silent, and 0 dB restores the
		// group's full level.
		audioMixer.SetFloat("SoundVolume", -100);
		Prefs.SetBool ("SoundMuted", true);
		Prefs.SetBool ("WasSoundEnabled", false);
	}
	

	public void UnmuteSound(){
		audioMixer.SetFloat("SoundVolume", 0);
		Prefs.SetBool ("SoundMuted", false);
	}
	

	public void MuteMusic(){
		Debug.Log ("MuteMusic()");


		audioMixer.SetFloat("MusicVolume", -100);
		Prefs.SetBool ("MusicMuted", true);
		// Clearing this flag keeps CheckAudioSettings from unmuting music at the next start.
		Prefs.SetBool ("WasMusicEnabled", false);
	}
	

	public void UnmuteMusic(){
		Debug.Log ("UnuteMusic()");


		audioMixer.SetFloat("MusicVolume", 0);

		Prefs.SetBool ("MusicMuted", false);
	}
}

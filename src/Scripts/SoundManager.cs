/*
 * Plays persistent background music and one-shot sound effects. Clips are loaded from Resources by
 * enum name and cached. The music and effects settings saved by PreferenceManager decide whether
 * anything plays.
 */
using UnityEngine;


#region MAIN CLASS
public class SoundManager : MonoBehaviour {

	//Treatment
	public AudioSource musicSource;              	//Drag a reference to the audio source which will play the music.
	public AudioSource sfxSource;                 	//Drag a reference to the audio source which will play the sound effects.

	[Range(0.0f, 1.0f)]//Slider in inspector, between 0 and 1
	public float musicVolume;                //Amount to change audio source volume by.

	[Range(0.0f, 1.0f)]//Slider in inspector, between 0 and 1
	public float sfxVolume;

	//Cache
	AudioClip currentClip;
	System.Collections.Generic.Dictionary<AudioClips, AudioClip> audioClipsMap = new System.Collections.Generic.Dictionary<AudioClips, AudioClip>();

	protected SoundManager() {
	}

	#region SINGLETON
	public static SoundManager instance = null;
	#endregion


	#region EVENT_HANDLING
	void Awake(){
		if (instance == null) {
			instance = this;
			DontDestroyOnLoad (gameObject);
		} else if (instance != this) {
			Destroy (gameObject);
		}
		
		musicSource.volume = musicVolume;
		sfxSource.volume = sfxVolume;
		// Music ignores listener volume, so a change to AudioListener.volume leaves the music at
		// its own source volume.
		musicSource.ignoreListenerVolume = true;
	}
	void Start()
	{
		if(PreferenceManager.isMusicEnabled){
			UpdateSFXVolume();
			PlayBGMusic();
			Debug.Log("Playing Music "+musicVolume);
		}
	}
	#endregion EVENT_HANDLING

	void UpdateSFXVolume()
	{
		//Here we are overriding all the audio volume, not just sound effects audio
		AudioListener.volume = musicVolume;
	}
	
	public void PlaySound(AudioClips clipName){
		PlaySound(LoadAudioClipWithName(clipName));
		
	}
	
	void PlaySound(AudioClip clip)
	{
		if (sfxSource != null && clip != null &&  PreferenceManager.isSFXEnabled)
		{
			sfxSource.ignoreListenerVolume = true;
			// There is only one effects source, so each new clip cuts off the one playing before
			// it.
			sfxSource.clip = clip;
			sfxSource.Play();
		}
	}
	

	AudioClip LoadAudioClipWithName(AudioClips clipName){
		AudioClip clip = null;
		if(!audioClipsMap.ContainsKey(clipName)){
			// Loads Sounds/ followed by the enum member's name. A missing asset is cached as null,
			// so it is never retried, and PlaySound skips it.
			clip = (AudioClip) Resources.Load("Sounds/"+ clipName);
			audioClipsMap.Add(clipName, clip);
		}else{
			audioClipsMap.TryGetValue(clipName, out clip);
		}
		return clip;
	}
	

	void PlayBGMusic()
	{	
		musicSource.Play();
	}
	
	public void MuteMusic(){
		musicSource.mute = true;
	}
	public void UnMuteMusic(){
		musicSource.mute = false;
		// Restarts the music if it had never started or had stopped, for example when music was
		// disabled at launch.
		if(!musicSource.isPlaying){
			PlayBGMusic();
		}
	}
	public void MuteSFX(){
		sfxSource.mute = true;
	}
	public void UnMuteSFX(){
		sfxSource.mute = false;
	}
	void OnApplicationPause (bool pause){
		
	}
}
#endregion

// Stand-in for NGUI (not NGUI): its labels' text and NGUITools.PlaySound.
using UnityEngine;

public class UILabel : MonoBehaviour {
	public string text;
}

public static class NGUITools {
	//Plays the clip at that volume through an AudioSource of its own, and returns it
	public static AudioSource PlaySound(AudioClip clip, float volume) {
		GameObject player = GameObject.Find("NGUI Sound") ?? new GameObject("NGUI Sound");
		AudioSource source = player.GetComponent<AudioSource>() ?? player.AddComponent<AudioSource>();
		source.clip = clip;
		source.volume = volume;
		source.Play();
		return source;
	}
}

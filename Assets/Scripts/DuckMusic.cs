/*
 * Once at Start, passes volume, time and both fade durations to
 * MusicManagerSingleton.Instance.DuckMusic.
 */
using UnityEngine;

public class DuckMusic : MonoBehaviour {
	public float volume = 0.1f;
	public float time = 1.0f;
	public float fadeInDuration = 0.5f;
	public float fadeOutDuration = 0.5f;
	
	// Use this for initialization
	void Start () {
		MusicManagerSingleton.Instance.DuckMusic(volume, time, fadeInDuration, fadeOutDuration);
	}
}

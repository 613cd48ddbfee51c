using UnityEngine;
using System.Collections;

/// <summary>
/// The music player: one "$MusicManager" object whose AudioSource is the music, kept across level
/// loads.
/// </summary>
[RequireComponent(typeof(AudioSource))]
public class MusicManagerSingleton : MonoBehaviour {
	private static MusicManagerSingleton instance = null;
	/// <summary>
	/// The one in the scene, else a new "$MusicManager" object.
	/// </summary>
	public static MusicManagerSingleton Instance
	{
		get
		{
			if (instance != null) 
				return instance;

			GameObject go = new GameObject("$MusicManager");
			instance = go.AddComponent<MusicManagerSingleton>();

			return instance;
		}
	}

	void Awake()
	{
		if (instance != null && instance != this) 
		{
			Destroy (gameObject);
			return;
		}

		instance = this;
		DontDestroyOnLoad(gameObject);
	}

	/// <summary>
	/// Down to volume over fadeInDuration, held for time seconds, then back over fadeOutDuration.
	/// </summary>
	public void DuckMusic(float volume, float time, float fadeInDuration, float fadeOutDuration)
	{
		StopAllCoroutines();
		StartCoroutine(Duck(volume, time, fadeInDuration, fadeOutDuration));
	}

	public void FadeUpMusic(float duration, float volume)
	{
		StopAllCoroutines();
		StartCoroutine(Fade(volume, duration));
	}

	public void FadeDownMusic(float duration)
	{
		StopAllCoroutines();
		StartCoroutine(Fade(0, duration));
	}

	IEnumerator Duck(float volume, float time, float fadeInDuration, float fadeOutDuration)
	{
		float originalVolume = audio.volume;
		yield return StartCoroutine(Fade(volume, fadeInDuration));
		yield return new WaitForSeconds(time);
		yield return StartCoroutine(Fade(originalVolume, fadeOutDuration));
	}

	IEnumerator Fade(float volume, float duration)
	{
		float startVolume = audio.volume;
		float t = 0;
		while(t < duration)
		{
			t += Time.deltaTime;
			audio.volume = Mathf.Lerp(startVolume, volume, t / duration);
			yield return null;
		}
		audio.volume = volume;
	}
}

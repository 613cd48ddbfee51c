/*
 * After each level load, and every 300 seconds after it, sets this audio to its parent's playback
 * time and plays it.
 */
using UnityEngine;

public class ResyncAudioToParentOnLoad : MonoBehaviour
{
	void OnLevelWasLoaded()
	{
		ResyncNow();
		
		CancelInvoke();
		InvokeRepeating("ResyncNow", 300, 300);
	}
	
	public void ResyncNow()
	{
		audio.time = transform.parent.audio.time;
		audio.Play();
	}
}

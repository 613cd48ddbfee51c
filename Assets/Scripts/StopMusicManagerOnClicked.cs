/*
 * Stops the audio of the shared music manager when a Clicked message arrives.
 */
using UnityEngine;

public class StopMusicManagerOnClicked : MonoBehaviour 
{
	void Clicked()
	{
		MusicManagerSingleton.Instance.audio.Stop();
	}
}

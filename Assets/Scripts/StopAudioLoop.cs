/*
 * On start, finds the object named $MusicManager and turns looping off for its audio.
 */
using UnityEngine;

public class StopAudioLoop : MonoBehaviour {

	GameObject music;

	void Start ()
	{
		music = GameObject.Find("$MusicManager");
		music.audio.loop =false;
	}
}

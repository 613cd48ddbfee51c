/*
 * On start, finds the object named $MusicManager and turns looping on for its audio.
 */
using UnityEngine;

public class StartAudioLoop : MonoBehaviour {

	GameObject music;

	void Start ()
	{

		music = GameObject.Find("$MusicManager");
		music.audio.loop =true;
	}
}

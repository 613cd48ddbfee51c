using UnityEngine;

[RequireComponent (typeof(AudioSource))]
public class ChangePitchToTimeScale : MonoBehaviour {
	// Update is called once per frame
	void Update () {
		// Half-speed time gives half pitch; timeScale 0 gives pitch 0.
		audio.pitch = Time.timeScale;
	}
}

/*
 * Counts down timeBeforeFade seconds, spawns the PFX_FadeOut prefab once, and then loads levelName
 * two seconds later.
 */
using UnityEngine;

public class CameraFadeOutAndChangeLevelAfterTime : MonoBehaviour {
	public string levelName;
	public float timeBeforeFade = 5.0f;
	private float fadeTimer;
	private bool fadeStarted;
	// Use this for initialization
	void Start () {
		fadeTimer = timeBeforeFade;
	}
	
	// Update is called once per frame
	void Update () {
		fadeTimer -= Time.deltaTime;
		
		if (fadeTimer <= 0 && !fadeStarted) {
			Instantiate(Resources.Load("PFX_FadeOut"));
			fadeStarted = true;
		}
		
		// The timer keeps falling below zero, so -2 is reached two seconds after the fade prefab
		// was spawned.
		if(fadeTimer <= -2) {
			Application.LoadLevel(levelName);
		}
	}
}

using UnityEngine;

public class CameraFadeOutAfterTime : MonoBehaviour {
	public float timeBeforeFade = 5.0f;
	private float fadeTimer;
	private bool fadeStarted;
	// Use this for initialization
	void Start () {
		// Counts down in scaled seconds, so it stalls while timeScale is 0.
		fadeTimer = timeBeforeFade;
	}
	
	// Update is called once per frame
	void Update () {
		fadeTimer -= Time.deltaTime;
		
		if (fadeTimer <= 0 && !fadeStarted) {
			Instantiate(Resources.Load("PFX_FadeOut"));
			fadeStarted = true;
		}
	}
}

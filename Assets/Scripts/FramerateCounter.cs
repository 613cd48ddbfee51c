/*
 * Persists across scene loads and, while the F key has toggled it on, shows frames per second
 * averaged over about updateInterval seconds.
 */
using UnityEngine;

public class FramerateCounter : MonoBehaviour {
	public float updateInterval = 0.5f;
	private float lastInterval;
	private int frames = 0;
	private float fps;
	private bool fpsEnabled = false;
	// Use this for initialization
	void Start () {
		Object.DontDestroyOnLoad(gameObject);
		lastInterval = 0f;	
		frames = 0;
	}
	
	void OnGUI () {
		if(fpsEnabled) {
			GUILayout.Label(fps.ToString("f2"));
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(fpsEnabled) {
			++frames;
			lastInterval += Time.deltaTime;
			if(lastInterval > updateInterval) {
				// For example, 30 frames over 0.52 seconds gives about 57.69, because the average
				// uses the real elapsed time, which is just past the interval.
				fps = frames / lastInterval;
				frames = 0;
				lastInterval = 0f;
			}
		}
		
		if(Input.GetKeyDown(KeyCode.F)) {
			fpsEnabled = !fpsEnabled;	
		}
	}
}

using UnityEngine;

public class EnableAfterDelay : MonoBehaviour {
	public GameObject enableObjects;
	public float delay = 1.0f;
	
	private bool onlyOnce = false;
	
	private float timer;
	// Use this for initialization
	void Start () {
		timer = delay;
	}
	
	void OnDisable() {
		timer = delay;
	}
	
	// Update is called once per frame
	void Update () {
		// onlyOnce stops repeats; OnDisable resets the timer but never clears onlyOnce.
		if(onlyOnce == false) {
			timer -= Time.deltaTime;
			
			if(timer <= 0) {
				enableObjects.SetActiveRecursively(true);
				
				onlyOnce = true;
			}
		}
	}
}

using UnityEngine;

public class EnableAfterDelayActive : MonoBehaviour {
	public GameObject enableObjects;
	public float delay = 1.0f;
	
	private float timer;
	// Use this for initialization
	void Awake () {
		timer = delay;
	}
	
	void OnDisable() {
		timer = delay;
	}
	
	// Update is called once per frame
	void Update () {
		// Unlike EnableAfterDelay, this re-enables every frame once the timer runs out.
		timer -= Time.deltaTime;
		
		if(timer <= 0) {
			enableObjects.SetActiveRecursively(true);
		}
	}
}

using UnityEngine;

public class DisableAfterDelay : MonoBehaviour {
	public GameObject enableObjects;
	public float delay = 1.0f;
	
	private float timer;
	// Use this for initialization
	void Start () {
		timer = delay;
	}
	
	/// <summary>
	/// Resets the countdown so each re-enable waits the full delay again.
	/// </summary>
	void OnDisable() {
		timer = delay;
	}
	
	// Update is called once per frame
	void Update () {
		timer -= Time.deltaTime;
		
		if(timer <= 0) {
			enableObjects.SetActiveRecursively(false);
		}
	}
}

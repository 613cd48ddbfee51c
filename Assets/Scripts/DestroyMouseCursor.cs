using UnityEngine;

public class DestroyMouseCursor : MonoBehaviour {
	// Use this for initialization
	void Start () {
		// Hides the system cursor only; nothing is destroyed.
		Screen.showCursor = false;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

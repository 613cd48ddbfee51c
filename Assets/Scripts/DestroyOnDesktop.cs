using UnityEngine;

public class DestroyOnDesktop : MonoBehaviour {
		
	// Use this for initialization
	void Start () {
		
	}
}

using UnityEngine;

public class DestroyOnNonAndroid : MonoBehaviour {
		
	// Use this for initialization
	void Start () {
		
	}
}

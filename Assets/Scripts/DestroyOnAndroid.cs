using UnityEngine;

public class DestroyOnAndroid : MonoBehaviour {
		
	// Use this for initialization
	void Start () {
		Destroy(gameObject);		
	}
}

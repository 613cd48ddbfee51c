using UnityEngine;

public class DestroyOniOS : MonoBehaviour {
		
	// Use this for initialization
	void Start () {
		
	}
}

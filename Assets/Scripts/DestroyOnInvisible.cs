/*
 * Destroys this object once no camera renders it any longer.
 */
using UnityEngine;

public class DestroyOnInvisible : MonoBehaviour {
		
	void OnBecameInvisible() {
		Destroy(gameObject);		
	}
}

/*
 * Destroys its own GameObject delay seconds after Start, using Invoke.
 */
using UnityEngine;

public class DestroyAfterDelay : MonoBehaviour {
	public float delay = 1f;
	// Use this for initialization
	void Start () {
		Invoke("DestroyNow", delay);
	}
	
	void DestroyNow () {
		Destroy(gameObject);	
	}
}

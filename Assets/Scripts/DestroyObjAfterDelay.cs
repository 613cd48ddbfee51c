/*
 * Destroys the assigned ObjectToDestroy, not this object, delay seconds after Start, using Invoke.
 */
using UnityEngine;

public class DestroyObjAfterDelay : MonoBehaviour {
	public GameObject ObjectToDestroy;
	public float delay = 1f;
	// Use this for initialization
	void Start () {
		Invoke("DestroyNow", delay);
	}
	
	void DestroyNow () {
		Destroy(ObjectToDestroy);	
	}
}

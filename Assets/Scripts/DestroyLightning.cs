/*
 * After delay seconds, destroys the object that Find returns for the name "New Game Object",
 * rather than this object.
 */
using UnityEngine;

public class DestroyLightning : MonoBehaviour {
	public float delay = 1f;
	// Use this for initialization
	void Start () {
		Invoke("DestroyNow", delay);
	}
	
	void DestroyNow () {
		Destroy(GameObject.Find("New Game Object") );	
	}
}

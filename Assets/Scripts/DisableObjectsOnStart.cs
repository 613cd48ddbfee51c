/*
 * At Start, deactivates each listed object together with all of its children.
 */
using UnityEngine;

public class DisableObjectsOnStart : MonoBehaviour {
	public GameObject[] objectsToDisable;
	
	// Use this for initialization
	void Start () {
		foreach(GameObject obj in objectsToDisable) {
			obj.SetActiveRecursively(false);
		}
	}
}

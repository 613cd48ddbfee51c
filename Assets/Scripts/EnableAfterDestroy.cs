/*
 * When this object is destroyed, activates each listed object and all of its children.
 */
using UnityEngine;

public class EnableAfterDestroy : MonoBehaviour {
	public GameObject[] spawnObjects;
	void OnDestroy () {
		foreach(GameObject obj in spawnObjects) {
			obj.SetActiveRecursively(true);
		}
	}
}

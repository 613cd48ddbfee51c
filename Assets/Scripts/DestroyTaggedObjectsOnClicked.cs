/*
 * On a Clicked message, destroys every active object that carries the given tag.
 */
using UnityEngine;

public class DestroyTaggedObjectsOnClicked : MonoBehaviour {
	public string tag;
	void Clicked () {
		GameObject[] objects = GameObject.FindGameObjectsWithTag(tag);
		
		foreach(GameObject obj in objects) {
			Destroy(obj);	
		}
	}
}

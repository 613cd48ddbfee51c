/*
 * On each frame the Escape key goes down, destroys every active object that has the given tag.
 */
using UnityEngine;

public class DestroyTaggedObjectsOnEscape : MonoBehaviour {
	public string tag;
	void Update() {
		if(Input.GetKeyDown(KeyCode.Escape)) {
		GameObject[] objects = GameObject.FindGameObjectsWithTag(tag);
		
		foreach(GameObject obj in objects) {
			Destroy(obj);	
			}
		}
	}
}

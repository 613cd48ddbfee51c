/*
 * Each frame, copies followObject's world position into this object on each axis whose flag is
 * set, and leaves the other axes unchanged.
 */
using UnityEngine;

public class FollowPosition : MonoBehaviour {
	
	public Transform followObject;
	public bool x = false;
	public bool y = false;
	public bool z = false;
			
	// Update is called once per frame
	void Update () {
		
		Vector3 newPosition;
		
		newPosition.x = (x)? followObject.position.x : transform.position.x;
		newPosition.y = (y)? followObject.position.y : transform.position.y;
		newPosition.z = (z)? followObject.position.z : transform.position.z;
		
		transform.position = newPosition;
		
	}
}

/*
 * Each frame, looks up an object by objectTag and copies the axes selected by the flags from its
 * position. When no active object has the tag, this object snaps back to where it was at Start.
 */
using UnityEngine;

public class FollowPositionOfTaggedObject : MonoBehaviour {
	
	public string objectTag;
	public bool x = false;
	public bool y = false;
	public bool z = false;
	
	private GameObject followObject;
	
	private Vector3 initialPosition;
			
	// Use this for initialization
	void Start () {
		initialPosition = transform.position;
	}
		
	// Update is called once per frame
	void Update () {
		
		// Looking up the object again every frame lets a tagged object that appears or changes
		// later be followed.
		followObject = GameObject.FindWithTag(objectTag);
		
		if(followObject != null) {
			Vector3 newPosition;
			
			newPosition.x = (x)? followObject.transform.position.x : transform.position.x;
			newPosition.y = (y)? followObject.transform.position.y : transform.position.y;
			newPosition.z = (z)? followObject.transform.position.z : transform.position.z;
			
			transform.position = newPosition;
		} else {
			transform.position = initialPosition;	
		}
		
	}
}

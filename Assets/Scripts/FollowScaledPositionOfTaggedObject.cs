/*
 * Each frame, finds an object by objectTag and sets this position to the Start position plus that
 * object's position, scaled per axis by followScalars. When no tagged object is found, the object
 * returns to its Start position.
 */
using UnityEngine;

public class FollowScaledPositionOfTaggedObject : MonoBehaviour {
	
	public string objectTag;
	public Vector3 followScalars;
	
	private GameObject followObject;
	private Vector3 initialPosition;
	
	// Use this for initialization
	void Start () {
		initialPosition = transform.position;
	}
	
	// Update is called once per frame
	void Update () {
		
		followObject = GameObject.FindWithTag(objectTag);
		
		if(followObject != null) {
			Vector3 newPosition = initialPosition;
			newPosition.x += followObject.transform.position.x * followScalars.x;
			newPosition.y += followObject.transform.position.y * followScalars.y;
			newPosition.z += followObject.transform.position.z * followScalars.z;
			
			transform.position = newPosition;
			
		} else {
			transform.position = initialPosition;	
		}
	}
}

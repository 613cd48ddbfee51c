/*
 * Each frame, places the object at its Start position plus followObject's position, scaled per
 * axis by followScalars.
 */
using UnityEngine;

public class FollowScaledPosition : MonoBehaviour {
	
	public Transform followObject;
	public Vector3 followScalars;
	
	private Vector3 initialPosition;
	
	// Use this for initialization
	void Start () {
		initialPosition = transform.position;
	}
	
	// Update is called once per frame
	void Update () {
		
		Vector3 newPosition = initialPosition;
		// For example, a start x of 2, a target x of 10 and a scalar of 0.5 give an x of 7.
		newPosition.x += followObject.position.x * followScalars.x;
		newPosition.y += followObject.position.y * followScalars.y;
		newPosition.z += followObject.position.z * followScalars.z;
		
		transform.position = newPosition;
		
	}
}

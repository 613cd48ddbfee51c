/*
 * Each frame, offsets the Start position by followObject's x and y times followScalars. z copies
 * followObject's z when the z flag is set and otherwise keeps the current z, so followScalars.z
 * plays no part.
 */
using UnityEngine;

public class FollowScaledPositionXYZ : MonoBehaviour {
	
	public Transform followObject;
	public Vector3 followScalars;
	public bool z = false;
	
	private Vector3 initialPosition;
	
	// Use this for initialization
	void Start () {
		initialPosition = transform.position;
	}
	
	// Update is called once per frame
	void Update () {
		
		Vector3 newPosition = initialPosition;
		newPosition.x += followObject.position.x * followScalars.x;
		newPosition.y += followObject.position.y * followScalars.y;
		newPosition.z = (z)? followObject.position.z : transform.position.z;
		
		transform.position = newPosition;
		
	}
}

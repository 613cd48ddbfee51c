/*
 * Each frame, offsets the Start position by a tagged object's x and y times followScalars, while z
 * keeps its Start value. When no tagged object is found, the Start position is restored.
 */
using UnityEngine;

public class FollowScaledPositionOfTaggedObjectXY : MonoBehaviour {
	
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
			
			transform.position = newPosition;
			
		} else {
			transform.position = initialPosition;	
		}
	}
}

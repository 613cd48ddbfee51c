/*
 * Each frame, finds where the pointer ray meets a plane facing the camera and moves the object
 * toward that point. The plane passes through the object itself, or it lies distanceFromCamera in
 * front of the camera. On Android and iOS the pointer is touch number touchNumber; on other
 * platforms it is the mouse.
 */
using UnityEngine;

public class FollowMouseOrTouch : MonoBehaviour {
	
	public Camera camera;
	public float speed = 5f;
	public bool instantMove;
	public int touchNumber = 0;
	private Camera _camera;
	private Vector3 targetPosition;
	public bool useObjectDepth = true;
	public float distanceFromCamera = 1.0f;
	
	// Use this for initialization
	void Start () {
	
		if(camera) {
			_camera = camera;	
		} else {
			_camera = Camera.main;	
		}
	}
	
	// Update is called once per frame
	void Update () {
				
		Plane objectPlane;
		
		if(useObjectDepth) {
			objectPlane = new Plane(_camera.transform.forward, transform.position);	
		} else {
			objectPlane = new Plane(_camera.transform.forward, _camera.transform.position + (_camera.transform.forward * distanceFromCamera));	
		}
		
		if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer) {
		
			// With too few touches, or when the ray does not hit the plane, targetPosition keeps
			// its last value.
			if(Input.touchCount > touchNumber) {
				
				Ray rayTouch = _camera.ScreenPointToRay(Input.touches[touchNumber].position);
				float rayDistanceTouch = 0.0f;
		
				if(objectPlane.Raycast(rayTouch, out rayDistanceTouch)) {
					targetPosition = rayTouch.GetPoint(rayDistanceTouch);
				}
			}
			
		} else {
			Ray ray = _camera.ScreenPointToRay(Input.mousePosition);
			float rayDistance = 0.0f;
			
			if(objectPlane.Raycast(ray, out rayDistance)) {
				
				targetPosition = ray.GetPoint(rayDistance);
			}
		}
			
		if(!instantMove) {
			// Each step is capped at speed times deltaTime, so a speed of 5 at 50 fps moves at
			// most 0.1 units per frame.
			transform.position = Vector3.MoveTowards(transform.position, targetPosition, speed * Time.deltaTime);		
		} else {
			transform.position = targetPosition;
		}
	}
}

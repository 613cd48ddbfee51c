using UnityEngine; 

/// <summary>
/// Sends Clicked to the object under a new click or touch, found by a ray from Camera.main.
/// The mouse is read only without touches, as phones also report the first touch as the mouse.
/// </summary>
public class DetectClicksAndTouches : MonoBehaviour {

	void Update () {
		if(Input.touchCount == 0 && Input.GetMouseButtonDown(0)) {
			SendClicked(Input.mousePosition);
		}
		foreach(Touch touch in Input.touches) {
			if(touch.phase == TouchPhase.Began) {
				SendClicked(touch.position);
			}
		}
	}

	void SendClicked (Vector3 screenPosition) {
		RaycastHit hit;
		if(Physics.Raycast(Camera.main.ScreenPointToRay(screenPosition), out hit)) {
			hit.collider.gameObject.SendMessage("Clicked", SendMessageOptions.DontRequireReceiver);
		}
	}
}

using UnityEngine;
using System.Collections;

//This script controls a basic vector lerp across a 3D space.

public class LerpOnCollideWithDelay : MonoBehaviour {
	
	/// <summary>
	/// Read by nothing in this class; the move starts on click, not after this wait.
	/// </summary>
	public float delay = 1f; // time to wait before firing target function
	public Transform lerpTarget; // The 3D object that you want to lerp
	public float transitionTime = 5f; // The total amount of time the lerp will take
	public string[] validTags; // list of game tags that will trigger lerp
	public GameObject delayIndicator; // particle effect or makeshift progress bar
	public Transform targetPosition; //The spot that you the lerp target will end up
	public bool smoothTransition;
	
	private bool isReady;



	/// <summary>
	/// Arms the click only while an object whose tag is in validTags is inside the trigger.
	/// </summary>
	void OnTriggerEnter(Collider collider)
	{
		foreach (string tag in validTags) {
			if (collider.tag == tag) {
				if (delayIndicator != null) {
					delayIndicator.SetActive(true);
				}
				isReady = true;
				break;
			}
		}
	}
	
	void OnTriggerExit(Collider collider)
	{
		foreach (string tag in validTags) {
			if (collider.tag == tag) {
				if (delayIndicator != null) {
					delayIndicator.SetActive(false);
				}
				isReady = false;
				break;
			}
		}
	}

	void Update () {
		if( Input.GetKeyDown(KeyCode.Space) || Input.GetButtonDown("Fire1") || Cardboard.SDK.CardboardTriggered || Input.anyKeyDown)
		{
			if(isReady){
				Debug.Log("click");
				StartCoroutine("Transition");
			}
		}
	}


	//Lerping code

	IEnumerator Transition()
	{
		// Start and goal are captured once, so moving targetPosition mid-lerp does not redirect
		// it.
		float t = 0f;
		Vector3 initialPosition = lerpTarget.position;
		Vector3 goalPosition = targetPosition.position;

		Quaternion initialRotation = lerpTarget.rotation;
		Quaternion goalRotation = targetPosition.rotation;

		while(t < transitionTime){
			float tSmoothed;
			if(smoothTransition){
				// SmoothStep eases in and out; at t = 2.5 of 5 both modes give 0.5.
				tSmoothed = Mathf.SmoothStep(0f, 1f, t/transitionTime);
			}
			else{
				tSmoothed = t / transitionTime;
			}
			lerpTarget.position = Vector3.Lerp(initialPosition, goalPosition, tSmoothed);
			lerpTarget.rotation = Quaternion.Lerp(initialRotation, goalRotation, tSmoothed);
			t += Time.deltaTime;
			yield return null;
		}
		// Snaps to the exact goal, since the last step in the loop can stop short of 1.
		lerpTarget.position = goalPosition;
		lerpTarget.rotation = goalRotation;

	}
}

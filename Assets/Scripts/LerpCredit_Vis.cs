/*
 * Moves this object through the targetPosition transforms in array order, pausing before each
 * move. StartCountdown waits delay seconds, takes the next target and starts Transition, which
 * interpolates position and rotation over transitionTime and then starts StartCountdown again. The
 * two coroutines alternate until every target is used.
 */
using System.Collections;
using UnityEngine;

public class LerpCredit_Vis : MonoBehaviour
{

	public float delay = 1.0f;
	public float transitionTime = 5.0f;
	public GameObject delayIndicator;
	public Transform[] targetPosition;
	public bool smoothTransition = false;

	private Vector3 targetVector;
	private int index = 0;
	private Quaternion targetQuaternion;

	private void Start ()
	{
		StartCoroutine ("StartCountdown");
	}



	IEnumerator StartCountdown ()
	{

		if (delayIndicator != null) {
			delayIndicator.SetActive (true);

		}

		float t = 0f;

		while (t < delay) {
			t += Time.deltaTime;
			yield return null;
		}

		// Ends the cycle after the last target; an empty array ends it before any movement.
		if (index >= targetPosition.Length) {
			yield break;
		}
		targetVector = targetPosition [index].position;
		targetQuaternion = targetPosition [index].rotation;
		index++;

		StartCoroutine ("Transition");

	}

	IEnumerator Transition ()
	{
		float t = 0f;
		Vector3 initialPosition = transform.position;
		Vector3 goalPosition = targetVector;

		Quaternion initialRotation = transform.rotation;
		Quaternion goalRotation = targetQuaternion;

		while (t < transitionTime) {
			float tSmoothed;
			if (smoothTransition) {
				// Eases both ends, e.g. a linear 0.25 becomes 0.15625.
				tSmoothed = Mathf.SmoothStep (0f, 1f, t / transitionTime);
			} else {
				tSmoothed = t / transitionTime;
			}
			transform.position = Vector3.Lerp (initialPosition, goalPosition, tSmoothed);

			transform.rotation = Quaternion.Lerp (initialRotation, goalRotation, tSmoothed);



			renderer.enabled = true;

			t += Time.deltaTime;
			yield return null;
		}

		// Snaps to the exact goal, since the loop's last fraction stays below 1.
		transform.position = goalPosition;
		transform.rotation = goalRotation;



		StartCoroutine ("StartCountdown");

	}
	
	
}

/*
 * Moves the object through the targetPosition transforms in order. It waits delay seconds, then
 * blends position and rotation to the next target over transitionTime and repeats. It stops once
 * every target has been visited. The two coroutines start each other, so only one runs at a time.
 */
using UnityEngine;
using System.Collections;

public class LerpCredit : MonoBehaviour {
    public Transform[] targetPosition;
	public GameObject delayIndicator;
	public float delay=1f;

    
    private Vector3 targetVector;
    private int index = 0;

    private Quaternion targetQuaternion;
 
   	public bool smoothTransition = false;
	public float transitionTime = 5;
	
    // Use this for initialization
    void Start () {
        StartCoroutine("StartCountdown");
    }
 
	IEnumerator StartCountdown()
    {
        if(delayIndicator != null){
   	     	delayIndicator.SetActive(true);
   	    }
		float t=0;
		while(t<delay)
		{
			t+=Time.deltaTime;
			yield return null;
		}
		
        // Past the last target the chain ends and the object stays where it is.
        if(index >= targetPosition.Length) {
            yield break;
        }
		
        // The target's pose is read at this moment, so a target that moves later is not followed.
        targetVector = targetPosition[index].position;
        targetQuaternion = targetPosition[index].rotation;
        index++;

        StartCoroutine("Transition");
    }

 	IEnumerator Transition() {
		float t = 0;
		
		Vector3 initialPosition = this.transform.position;
		
		Vector3 goalPosition = targetVector;
		
		Quaternion initialRotation = this.transform.rotation;
		Quaternion goalRotation = targetQuaternion;
		
		while(t<transitionTime)
		{
			float tSmoothed;
			if(smoothTransition){
				// SmoothStep eases in and out. At t/transitionTime = 0.2 it gives 0.104 instead of
				// the linear 0.2, and both give 0.5 at the midpoint.
				tSmoothed = Mathf.SmoothStep(0,1,t/transitionTime);
			}
			else {
				tSmoothed = t/transitionTime;
			}
			
			this.transform.position = Vector3.Lerp(initialPosition,goalPosition,tSmoothed);
			this.transform.rotation = Quaternion.Lerp(initialRotation,goalRotation,tSmoothed);
			t+=Time.deltaTime;
			
			yield return null;
		}
		// The loop ends on a frame where t is still below transitionTime, so the pose is snapped
		// exactly to the goal.
		transform.position = goalPosition;
		transform.rotation = goalRotation;
	    StartCoroutine("StartCountdown");
    }
}

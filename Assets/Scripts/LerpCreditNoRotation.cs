/*
 * Moves the object through the targetPosition transforms in order. It waits delay seconds, then
 * blends only the position to the next target over transitionTime and repeats until every target
 * has been visited. Rotation is left unchanged, and the two coroutines take turns starting each
 * other.
 */
using UnityEngine;
using System.Collections;

public class LerpCreditNoRotation : MonoBehaviour {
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
		// Waits in scaled time, so slowing timeScale lengthens the pause between moves.
		while(t<delay)
		{
			t+=Time.deltaTime;
			yield return null;
		}
		
        // Past the last target the chain ends and the object stays at its final position.
        if(index >= targetPosition.Length) {
            yield break;
        }
		
        targetVector = targetPosition[index].position;
        targetQuaternion = targetPosition[index].rotation;
        index++;

        StartCoroutine("Transition");
    }

 	IEnumerator Transition() {
		float t = 0;
		
		Vector3 initialPosition = this.transform.position;
		
		Vector3 goalPosition = targetVector;
		
		
		
		while(t<transitionTime)
		{
			float tSmoothed;
			if(smoothTransition){
				// With smoothing, a move of 5 seconds covers 10.4% of the way after 1 second
				// instead of 20%.
				tSmoothed = Mathf.SmoothStep(0,1,t/transitionTime);
			}
			else {
				tSmoothed = t/transitionTime;
			}
			
			this.transform.position = Vector3.Lerp(initialPosition,goalPosition,tSmoothed);
			t+=Time.deltaTime;
			
			yield return null;
		}
		// The last loop frame stops short of the goal, so the position is snapped onto it before
		// the next wait begins.
		transform.position = goalPosition;
	    StartCoroutine("StartCountdown");
    }
}

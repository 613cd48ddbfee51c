/*
 * Destroys this object once something with a valid tag has stayed in contact, by collision or
 * trigger, for delay seconds. delayIndicator is shown during the wait. Leaving contact hides the
 * indicator and cancels the countdown.
 */
using UnityEngine;
using System.Collections;

public class DestroyOnCollideWithDelay : MonoBehaviour {

    public string[] validTags;
    public GameObject delayIndicator;
    public float delay=1f;

    void OnCollisionEnter(Collision collision)
    {
        foreach (string tag in validTags)
        {
			if(collision.collider.tag==tag)
			{
				// Entering again before leaving starts a second countdown. Any exit stops every
				// running countdown, because StopAllCoroutines is used.
				StartCoroutine("StartCountdown");
				break;
			}
        }
    }
 
	void OnTriggerEnter(Collider collider)
	{
		foreach (string tag in validTags)
		{
			if(collider.tag==tag)
			{
				StartCoroutine("StartCountdown");
				break;
			}
		}
	}

	void OnCollisionExit(Collision collision){
		foreach (string tag in validTags)
		{
			if(collision.collider.tag==tag)
			{
				if(delayIndicator != null){
					delayIndicator.SetActive(false);
				}
				StopAllCoroutines();	
				break;
			}
		}
    }
	
	void OnTriggerExit(Collider collider){
		foreach (string tag in validTags)
		{
			if(collider.tag==tag)
			{
				if(delayIndicator != null){
					delayIndicator.SetActive(false);
				}
				StopAllCoroutines();	
				break;
			}
		}
	}
	
    IEnumerator StartCountdown()
    {
        if(delayIndicator != null){
   	     	delayIndicator.SetActive(true);
   	    }
		float t=0;
		while(t<delay)
		{
			// This counts scaled time, so at a timeScale of 0.25 a delay of 1 takes 4 real
			// seconds.
			t+=Time.deltaTime;
			yield return null;
		}
		Destroy(this.gameObject);
    }
}

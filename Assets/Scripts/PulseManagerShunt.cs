/*
 * Gives this object's VisManager the audio of the object named $PulseManager, then after half a
 * second the coroutine stops itself.
 */
using UnityEngine;
using System.Collections;

public class PulseManagerShunt : MonoBehaviour 
{
	void Start () 
	{	
		StartCoroutine("CheckPulse");
	}
	
	
	IEnumerator CheckPulse()
	{
		while(true)
		{
			VisManager manager = GetComponent<VisManager>();
			manager.audioSource = GameObject.Find("$PulseManager").audio;
			yield return new WaitForSeconds(0.5f);
			StopCoroutine("CheckPulse");
			
		}
	}
}

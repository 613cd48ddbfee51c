/*
 * Resumes the TimeManager timer once, when this component starts.
 */
using UnityEngine;

public class TimerUnpause : MonoBehaviour 
{
	void Start() 
	{
		TimeManager.UnpauseTimer();		
		
	}
}

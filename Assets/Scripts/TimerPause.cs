/*
 * Pauses the TimeManager timer once, when this component starts.
 */
using UnityEngine;

public class TimerPause : MonoBehaviour 
{
	void Start() 
	{
		TimeManager.PauseTimer();
	}
}

using UnityEngine;


public class ResetTimeScale : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		// Restores normal speed at scene start; 0.02 s means 50 physics steps per second.
		Time.timeScale = 1;
        Time.fixedDeltaTime = 0.02f;
	}
}

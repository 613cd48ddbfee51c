/*
 * Reads velocity from the shared AccelerationUtility manager every frame and compares it with
 * timeSlowBumpVelocity.
 */
using UnityEngine;

public class OVR_TapCenter : MonoBehaviour 
{
	public float timeSlowBumpVelocity = 100.0f;
		
	void Update() 
	{	
		float velocity = BaseGenericManager<AccelerationUtility>.Instance.GetVelocity();		
		
		if(velocity > timeSlowBumpVelocity)
		{

		}
	}
}

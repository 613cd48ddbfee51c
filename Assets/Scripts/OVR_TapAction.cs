/*
 * Every frame in which the shared AccelerationUtility velocity exceeds timeSlowBumpVelocity spawns
 * one TapSpawn copy, so a sustained bump spawns one per frame.
 */
using UnityEngine;

public class OVR_TapAction : MonoBehaviour 
{
	public GameObject TapSpawn;
	public float timeSlowBumpVelocity = 100.0f;
		
	void Update() 
	{	
		float velocity = BaseGenericManager<AccelerationUtility>.Instance.GetVelocity();		
		
		if(velocity > timeSlowBumpVelocity)
		{
			Instantiate(TapSpawn);
		}
	}
}

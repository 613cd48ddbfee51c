/*
 * Checks once a second, starting after one second, and destroys the object once its particle
 * system has stopped.
 */
using UnityEngine;
using Bolt;
using UdpKit;
public class KillParticleEmitter : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		InvokeRepeating("CheckPFXComplete",1.0f,1.0f);
	}
	
	
	void CheckPFXComplete(){
		if(!particleSystem.IsAlive()){
			Destroy(gameObject);	
		}
	}
}

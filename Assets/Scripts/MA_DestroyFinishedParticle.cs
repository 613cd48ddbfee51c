/*
 * Destroys its own GameObject once the ParticleSystem fetched in Awake reports it is no longer
 * alive.
 */
using System;
using UnityEngine;

public class MA_DestroyFinishedParticle : MonoBehaviour
{
    ParticleSystem particles;

	void Awake()
	{
        this.useGUILayout = false;

		particles = this.GetComponent<ParticleSystem>();
	    
	}
	
	void Update()
	{
	    if (!particles.IsAlive())
		{
			UnityEngine.Object.Destroy (this.gameObject);
		}

	}
}

/*
 * Moves a laser up 10 units per second, removing it above y = 7 or together with any enemy it
 * hits.
 */
using System;
using UnityEngine;

public class MA_Laser : MonoBehaviour
{
	Transform trans;
	
	void Awake()
	{
		this.useGUILayout = false;
		
		trans = transform;
	}

	void OnCollisionEnter(Collision collision)
	{
		// Instantiate names copies like "Enemy(Clone)", so this matches clones of an Enemy prefab.
		if(collision.gameObject.name.StartsWith("Enemy("))
		{
            UnityEngine.Object.Destroy(collision.gameObject);
            
			UnityEngine.Object.Destroy(this.gameObject);
		}
	}
	
	void Update()
	{
		float movement = 10 * Time.deltaTime;
	    Vector3 pos = trans.position;
        pos.y += movement;
        trans.position = pos;
		
		if(trans.position.y > 7)
		{
            UnityEngine.Object.Destroy(this.gameObject);
		}
	}
}

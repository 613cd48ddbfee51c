/*
 * On collision with a collider whose tag is listed, this spawns a random prefab from objects at
 * this position.
 */
using System;
using UnityEngine;

[RequireComponent(typeof(Collider))]
public class RandomSpawnOnCollisionWithTags : MonoBehaviour
{
	public GameObject[] objects;
	
	public string[] collideWithTags;
	
	void OnCollisionEnter(Collision collision)
    {
		foreach(String s in collideWithTags)
		{
			if(collision.collider.tag == s)
			{
				// The int overload excludes its upper bound, so it picks an index from 0 to
				// Length-1.
				int i = UnityEngine.Random.Range(0, objects.Length);
				
				Instantiate(objects[i], transform.position, objects[i].transform.rotation);
			}
		}
	}
}

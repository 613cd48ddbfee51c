/*
 * Replaces the other object with replacementObject, keeping its pose and optionally its velocity,
 * but only when its tag is listed.
 */
using System;
using UnityEngine;

public class ReplaceCollidedObjectWithTags : MonoBehaviour
{
	public GameObject replacementObject;
	public bool usePhysics = true;
	public string[] collideWithTags;
	
	void OnCollisionEnter(Collision collision)
    {
		// Destroy only takes effect at the end of the frame, so a tag listed twice spawns two
		// replacements.
		foreach(String s in collideWithTags)
		{
			if(collision.collider.tag == s)
			{
				Transform transformOfCollider = collision.gameObject.transform;
				GameObject newInstance = Instantiate(replacementObject, transformOfCollider.position, transformOfCollider.rotation) as GameObject;
				
				if(usePhysics)
				{
					newInstance.rigidbody.velocity = collision.rigidbody.velocity;
				}
				Destroy(collision.gameObject);
			}
		}
	}
}	

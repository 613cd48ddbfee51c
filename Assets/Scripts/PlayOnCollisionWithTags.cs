/*
 * Plays animationName on this object's Animation when the other collider's tag equals any of the
 * entries in collideWithTags.
 */
using System;
using UnityEngine;

[RequireComponent(typeof(Collider))]
public class PlayOnCollisionWithTags : MonoBehaviour
{
	public string[] collideWithTags;
	public string animationName;
	public int amount = 1;
	
	void OnCollisionEnter(Collision collision)
    {
		foreach(String s in collideWithTags)
		{
			if(collision.collider.tag == s)
			{
				animation.Play(animationName);
			}
		}
	}
}

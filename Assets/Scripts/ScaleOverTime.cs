/*
 * Starting at Start, a coroutine scales the object uniformly from its current x scale to
 * finalScale over scaleTime seconds, then sets the exact final size.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ScaleOverTime : MonoBehaviour
{
	public float finalScale;
	public float scaleTime;
	private float initialScale;
	
	// Use this for initialization
	void Start ()
	{
		// Only x is read; the first step overwrites y and z with the same value.
		initialScale = transform.localScale.x;
		
		StartCoroutine(Scale(initialScale, finalScale, scaleTime));
	}
	
	// Update is called once per frame
	void Update ()
	{	
	}
	
	IEnumerator Scale(float initialSize, float goalSize, float time)
	{
		float t = 0.0f;
		
		while(t <= time)
		{
			t += Time.deltaTime;
			
			// Mathf.Lerp clamps t/time to 1. With start 1, goal 3 and time 2, the size at t = 1 is
			// 2.
			float size = Mathf.Lerp(initialSize, goalSize, t/time);
			transform.localScale = new Vector3(size, size, size);
			yield return null;
		}
		transform.localScale = new Vector3(goalSize, goalSize, goalSize);
	}
}

/*
 * Scales the object uniformly from its current x scale toward finalScale over scaleTime seconds,
 * then destroys it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ScaleOverTimeAndDestroy : MonoBehaviour
{
	public float finalScale;
	public float scaleTime;
	private float initialScale;
	
	// Use this for initialization
	void Start ()
	{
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
			
			// On the last pass t exceeds time, and Lerp clamps, so the final frame shows goalSize.
			float size = Mathf.Lerp(initialSize, goalSize, t/time);
			transform.localScale = new Vector3(size, size, size);
			yield return null;
		}
		Destroy(gameObject);
	}
}

/*
 * Starts a timer on the first Update. After time seconds it spawns replacementObject in the same
 * pose, activates it and its children, and optionally copies this object's velocity. Then it
 * destroys this object.
 */
using System.Collections;
using UnityEngine;


public class ReplaceAfterTime : MonoBehaviour
{
	public GameObject replacementObject;
	public float time;
	public bool usePhysics = true;
	
	private bool replaceStarted;
	
	// Use this for initialization
	void Start ()
	{
	}
	
	void Update()
	{
		// The flag makes sure only one coroutine is ever started.
		if(!replaceStarted)
		{
			replaceStarted = true;
			StartCoroutine(ReplaceAfterDelay());
		}
	}
	
	IEnumerator ReplaceAfterDelay()
    {
		yield return new WaitForSeconds(time);

		GameObject newInstance = Instantiate(replacementObject, transform.position, transform.rotation) as GameObject;
		newInstance.SetActiveRecursively(true);
		
		if(usePhysics)
		{
			// Both objects need a Rigidbody for this step.
			newInstance.rigidbody.velocity = rigidbody.velocity;
		}
		Destroy(gameObject);
	}
}

/*
 * On start, destroys every object with one of three fixed tags, plus every object with the tag
 * named in other.
 */
using UnityEngine;

public class DestroyTaggedObject : MonoBehaviour {

	public string other;

	// Use this for initialization
	void Start () {
		GameObject[] objects = GameObject.FindGameObjectsWithTag("MOAI_MetalBall");
			
		    foreach(GameObject o in objects)
		    {
				Destroy(o);
		    }
		
		objects = GameObject.FindGameObjectsWithTag("Moai_Shock");
			
		    foreach(GameObject o in objects)
		    {
				Destroy(o);
		    }

        objects = GameObject.FindGameObjectsWithTag("LaserShot");
		foreach(GameObject o in objects)
	    {
			Destroy(o);
	    }
		
		// other must name a tag that exists in the project.
		objects = GameObject.FindGameObjectsWithTag(other);						
	    foreach(GameObject o in objects)
	    {
			Destroy(o);
	    }

    }
}

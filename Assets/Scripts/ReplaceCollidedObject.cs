/*
 * On any collision, this destroys the other object and spawns replacementObject in its position
 * and rotation, optionally carrying over its velocity.
 */
using UnityEngine;

public class ReplaceCollidedObject : MonoBehaviour
{
	public GameObject replacementObject;
	public bool usePhysics = true;
	
	void OnCollisionEnter(Collision collision)
    {
		Transform transformOfCollider = collision.gameObject.transform;
		GameObject newInstance = Instantiate(replacementObject, transformOfCollider.position, transformOfCollider.rotation) as GameObject;
		
		if(usePhysics)
		{
			// collision.rigidbody belongs to the other object, so that object needs a Rigidbody.
			newInstance.rigidbody.velocity = collision.rigidbody.velocity;
		}
		
		Destroy(collision.gameObject);
	}
}	

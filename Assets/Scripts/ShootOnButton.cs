/*
 * Each press of the named button spawns objectToShoot here, with the prefab's rotation, and
 * launches it forward at a speed of force, whatever its mass.
 */
using UnityEngine;

public class ShootOnButton : MonoBehaviour 
{
	public Rigidbody objectToShoot;
	public string buttonName = "Fire1";
	public float force = 100;
	
	void Update() 
	{
		if(Input.GetButtonDown(buttonName))
		{
			Rigidbody newObject = Instantiate(objectToShoot, transform.position, objectToShoot.transform.rotation) as Rigidbody;
			newObject.AddForce(transform.forward * force, ForceMode.VelocityChange);
		}
	}
}

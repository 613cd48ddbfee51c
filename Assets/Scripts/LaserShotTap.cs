/*
 * Fires a copy of objectToShoot forward, with an instant velocity change of force, on each frame
 * the left mouse button goes down.
 */
using UnityEngine;

public class LaserShotTap : MonoBehaviour {
    public float force = 100;
    public Rigidbody objectToShoot;

	// Update is called once per frame
	public void Update () {
		if(Input.GetMouseButtonDown(0)){
    		Rigidbody bullet  = Instantiate(objectToShoot, transform.position, objectToShoot.transform.rotation) as Rigidbody;
         	bullet.AddForce(transform.forward * force, ForceMode.VelocityChange);
		}

	}
}

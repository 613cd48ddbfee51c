/*
 * Fires a copy of objectToShoot forward from this object every shootInterval seconds, with the
 * first shot after one interval.
 */
using UnityEngine;

public class LaserShot : MonoBehaviour {

	public float shootInterval = 0.5f;
	public float force = 100;
    public Rigidbody objectToShoot;



	// Use this for initialization
	void Awake () {
		InvokeRepeating("LaserShoot",shootInterval,shootInterval);
	}
	
	void LaserShoot () {
    	Rigidbody bullet		= Instantiate(objectToShoot, transform.position, objectToShoot.transform.rotation) as Rigidbody;
          // VelocityChange ignores mass, so every bullet leaves at force units per second along
          // this object's forward axis.
          bullet.AddForce(transform.forward  * force,ForceMode.VelocityChange);
	}
}

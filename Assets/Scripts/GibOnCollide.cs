using UnityEngine;
using Bolt;
using UdpKit;

/// <summary>
/// Destroys this object after destroyDelay seconds when a tagged collider touches it, spawning
/// debris in its place.
/// </summary>
public class GibOnCollide : MonoBehaviour
{
	public GameObject[] physicsGiblets;
	public GameObject[] staticGiblets;
	public string[] validTags;
	public float destroyDelay;
	public int amount = 1;
	public float spread = 1.0f;
	public float explosionPower = 10.0f;
	public float explosionRadius = .25f;
	public float upwardsModifier = 1.0f;
	
	private bool gibbed;
	
	/// <summary>
	/// An empty validTags array means any collider triggers the gib; each contact schedules another
	/// Gib call.
	/// </summary>
	void OnCollisionEnter(Collision collision) {
		// Check if tag is valid first
		if(validTags.Length > 0){
			foreach(string t in validTags){
				if(collision.collider.tag == t){
					Invoke("Gib",destroyDelay);
					break;
				}
			}
		} else {
			Invoke("Gib",destroyDelay);
		}
    }
		
	// Use this if the object is going to be a trigger
    void OnTriggerEnter(Collider collider) {
		// Check if tag is valid first
		if(validTags.Length > 0){
			foreach(string t in validTags){
				if(collider.tag == t){
					Invoke("Gib",destroyDelay);
					break;
				}
			}
		} else {
			Invoke("Gib",destroyDelay);
		}
    }
	
	void Gib(){
		// Calls due in the same frame gib once, since the destroy waits for the frame's end.
		if(gibbed) return;
		gibbed = true;
		// Instantiate the physics giblets
		for(int i = 0; i < amount; i++){
			foreach(GameObject g in physicsGiblets){
				// Each physics giblet needs a Rigidbody, and amount copies of every prefab are
				// scattered within spread of the centre.
				GameObject final = Instantiate(g,transform.position + Random.insideUnitSphere * spread,transform.rotation) as GameObject;
				// Dividing by timeScale keeps the push strong in slow motion, e.g. power 10 at
				// timeScale 0.5 applies 20; a timeScale of zero divides by zero.
				final.rigidbody.AddExplosionForce(explosionPower / Time.timeScale,transform.position,explosionRadius,upwardsModifier);
			}				
		}

		// Instantiate the static giblets
		foreach(GameObject g in staticGiblets){
			Instantiate(g,transform.position,transform.rotation);
		}
		Destroy(gameObject);
	}
}

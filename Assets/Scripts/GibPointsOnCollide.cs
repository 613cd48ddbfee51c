using UnityEngine;
using Bolt;
using UdpKit;
public class GibPointsOnCollide : MonoBehaviour
{
	public GameObject[] physicsGiblets;
	public GameObject[] staticGiblets;
	public string[] validTags;
	
	public bool loadNextLevelOnGib = false;
	public int amount = 1;
	public float spread = 1.0f;
	public float explosionPower = 10.0f;
	public float explosionRadius = .25f;
	public float upwardsModifier = 1.0f;
	public int pointValue = 100;
	
	public string loadSpecificLevelOnGib = string.Empty;
	
	private bool gibbed;
	
	/// <summary>
	/// Unlike GibOnCollide, an empty validTags array means nothing ever triggers the gib.
	/// </summary>
	void OnCollisionEnter(Collision collision) {
		// Check if tag is valid first
		foreach(string t in validTags){
			if(collision.collider.tag == t){
				Gib();
				break;
			}
		}
    }
		
	// Use this if the object is going to be a trigger
    void OnTriggerEnter(Collider collider) {
		// Check if tag is valid first
		foreach(string t in validTags){
			if(collider.tag == t){
				Gib();
				break;
			}
		}
    }
	
	void Gib(){
		// Several contacts in one step gib once, since the destroy waits for the frame's end.
		if(gibbed) return;
		gibbed = true;
		// Instantiate the physics giblets
		for(int i = 0; i < amount; i++){
			foreach(GameObject g in physicsGiblets){
				GameObject final = Instantiate(g,transform.position + Random.insideUnitSphere * spread,transform.rotation) as GameObject;
				// Same slow-motion compensation as in GibOnCollide: power is divided by timeScale.
				final.rigidbody.AddExplosionForce(explosionPower / Time.timeScale,transform.position,explosionRadius,upwardsModifier);
			}				
		}

		// Instantiate the static giblets
		foreach(GameObject g in staticGiblets){
			Instantiate(g,transform.position,transform.rotation);
		}
		
		// Add points to the scoremanager
		ScoreManager.AddPoints(pointValue);
		// Both level loads can run if both options are set, so the specific level is requested
		// last.
		if(loadNextLevelOnGib){
			BonusManager.ApplyAndReset();
			TimeManager.ResetTime();
			TimeManager.UnpauseTimer();
			LevelManager.LoadNextLevel();
		}
		
		// Leaving this empty disables loading a named level.
		if(loadSpecificLevelOnGib != string.Empty){
			BonusManager.ApplyAndReset();
			TimeManager.ResetTime();
			TimeManager.UnpauseTimer();
			Application.LoadLevel(loadSpecificLevelOnGib);
		}
		
		Destroy(gameObject);
	}
}

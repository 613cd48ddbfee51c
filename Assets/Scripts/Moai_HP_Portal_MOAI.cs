/*
 * Boss hit counter: each matching collision takes one HitPoint. After HitPoints reaches zero, the
 * next hit destroys the object, scores pointValue for each entry in objects and spawns those
 * prefabs at its position. Gib performs that ending directly.
 */
using UnityEngine;

public class Moai_HP_Portal_MOAI : MonoBehaviour {
	
	public string[] collideWithTags;
	public GameObject[] objects;
	public float HitPoints = 1f;
	
	float timer;
	
	public int amount = 1;
	public int pointValue = 10000;
	
	
	void OnCollisionEnter(Collision collision)
	{
		foreach (string tag in collideWithTags) {
			if (collision.collider.tag == tag) {
				if (HitPoints <= 0){
					Destroy(gameObject);
					
					for (int i = 0; i < objects.Length; i++)
					{
						ScoreManager.AddPoints(pointValue);
						Instantiate(objects[i], transform.position, objects[i].transform.rotation);
					}
				}
				else{
					HitPoints -= 1;
				}
				// The check follows the decrement, so the track switches on the hit that takes
				// HitPoints from 5 to 4; a start of 4 or less never triggers it.
				if (HitPoints == 4) {
					MasterAudio.TriggerPlaylistClip("07_ComposerC_boss2_HEAVY");
				}
			} 
		}
	}
	
	void Gib(){
		Destroy(gameObject);
		
		for (int i = 0; i < objects.Length; i++)
		{
			ScoreManager.AddPoints(pointValue);
			Instantiate(objects[i], transform.position, objects[i].transform.rotation);
		}
	}
}

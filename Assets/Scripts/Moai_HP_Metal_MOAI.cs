/*
 * Boss hit counter: each matching collision lowers HitPoints by one until it reaches zero, then
 * the next one destroys the object, adds pointValue once per entry in objects and spawns those
 * prefabs. Gib runs the same ending without checking hits.
 */
using UnityEngine;

public class Moai_HP_Metal_MOAI : MonoBehaviour {
	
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
				// When a hit leaves HitPoints at exactly 4, the playlist switches to this boss
				// track; from a start of 6, that happens on the second hit.
				if (HitPoints == 4) {
					MasterAudio.TriggerPlaylistClip("11_ComposerB_boss_GUITAR");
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

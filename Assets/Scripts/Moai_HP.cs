/*
 * Counts matching hits until it breaks. Each collision with a tag in collideWithTags takes one
 * HitPoint. The next matching hit after HitPoints reaches zero destroys the object, adds
 * pointValue once per entry in objects and spawns each of those prefabs at its position. Gib
 * performs the same ending without checking hits.
 */
using UnityEngine;

public class Moai_HP : MonoBehaviour {
	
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
				// With HitPoints 1, the first hit drops it to 0 and the second destroys the
				// object, so it takes HitPoints + 1 hits in all.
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

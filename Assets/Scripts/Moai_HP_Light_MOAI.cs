/*
 * Counts hits like the other boss types and adds a change of mood. The tint starts at
 * initialColor. When a hit leaves HitPoints at exactly 8, the tint turns to madColor,
 * burstObjectsToDestroy are deactivated and each burstObjects prefab is spawned. Once HitPoints is
 * at zero, the next hit destroys the object, adds pointValue per entry in objects and spawns them.
 */
using UnityEngine;

public class Moai_HP_Light_MOAI : MonoBehaviour {
	
	public string[] collideWithTags;
	public Material bossMaterial;
	public GameObject[] objects;
	public GameObject[] burstObjects;
	public GameObject[] burstObjectsToDestroy;
	public float HitPoints = 1f;
	public Color initialColor = Color.white;
	public Color madColor = Color.red;
	
	float timer;
	
	public int amount = 1;
	public int pointValue = 10000;

	void Start () {
		bossMaterial.SetColor("_TintColor", initialColor);
	}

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
				// This is checked after the decrement, so from 9 the next hit fires it. HitPoints
				// only moves in whole steps, so a fractional start such as 8.5 never reaches 8
				// exactly.
				if (HitPoints == 8) {
					bossMaterial.SetColor("_TintColor", madColor);
					foreach (GameObject burstObject in burstObjectsToDestroy){
						burstObject.SetActiveRecursively(false);
					}
					foreach (GameObject burstObject in burstObjects){
						Instantiate(burstObject);
					}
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

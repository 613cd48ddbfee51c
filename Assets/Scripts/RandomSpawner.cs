/*
 * Waits a random delay, then spawns a random prefab inside a sphere around position plus offset,
 * and schedules itself again. An empty list logs an error and ends the chain.
 */
using UnityEngine;

public class RandomSpawner : MonoBehaviour
{
	public GameObject[] spawnObjects;
	public float spawnRadius = 1;
	public float minTimeBetweenSpawns = 1;
	public float maxTimeBetweenSpawns = 5;
	
	public Vector3 offset = Vector3.zero;
	
	// Use this for initialization
	void Start ()
	{
		// The float overload is inclusive: with min 1 and max 5, the delay can be anywhere from 1
		// to 5 seconds.
		Invoke("SpawnObject", UnityEngine.Random.Range(minTimeBetweenSpawns, maxTimeBetweenSpawns));
	}
	
	void SpawnObject()
	{
		if(spawnObjects.Length > 0)
		{
			int i = UnityEngine.Random.Range(0, spawnObjects.Length);
			
			// A point inside the unit sphere, scaled by spawnRadius, lies within spawnRadius of
			// the centre.
			Instantiate(spawnObjects[i], transform.position + offset + UnityEngine.Random.insideUnitSphere * spawnRadius , spawnObjects[i].transform.rotation);
	
			Invoke("SpawnObject", UnityEngine.Random.Range(minTimeBetweenSpawns, maxTimeBetweenSpawns));
		}
		else
		{
			Debug.LogError("You forgot to set a spawn object, fool!");
		}
	}
	
	/// <summary>
	/// Draws the spawn volume when the object is selected in the editor.
	/// </summary>
	void OnDrawGizmosSelected()
	{
		Gizmos.DrawWireSphere(transform.position + offset, spawnRadius);
	}
}

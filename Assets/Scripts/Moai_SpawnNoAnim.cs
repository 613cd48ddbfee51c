/*
 * Every checkInterval seconds, starting after one full interval, spawns each prefab in
 * spawnObjects, either at this object's position and rotation when useSpawnerPosition is set or at
 * the prefab's own otherwise. With MoaiMetalBall set, it skips spawning while any object tagged
 * "MOAI_MetalBall" exists.
 */
using UnityEngine;

public class Moai_SpawnNoAnim : MonoBehaviour {
	
	public float checkInterval = 10;
	public GameObject[] spawnObjects;
	public bool useSpawnerPosition;
	public GameObject shell;
	public bool MoaiMetalBall;
	
	int objectCounter;
	float timer;
	
	void Start () {
		InvokeRepeating("SpawnMoaiMetalBall", checkInterval, checkInterval);
	}
	
	void SpawnMoaiMetalBall ()
	{
		if (!MoaiMetalBall || !GameObject.FindGameObjectWithTag("MOAI_MetalBall")) {
			if (useSpawnerPosition) {
				foreach (GameObject spawnObject in spawnObjects){
					Instantiate (spawnObject, transform.position, transform.rotation);
				}
			}else{
				foreach (GameObject spawnObject in spawnObjects){
					Instantiate (spawnObject);
				}
			}
		}
	}
}

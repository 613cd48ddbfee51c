/*
 * Every checkInterval seconds, spawns each prefab in spawnObjects, either at this spawner's
 * position and rotation or at the prefab's own. It also plays animationName on itself and
 * "open_mouth" on shell. With MoaiMetalBall set, nothing spawns while any object tagged
 * "MOAI_MetalBall" exists.
 */
using UnityEngine;

public class Moai_Spawn : MonoBehaviour {
	
	public float checkInterval = 10;
	public GameObject[] spawnObjects;
	public bool useSpawnerPosition;
	public string animationName;
	public GameObject shell;
	public bool MoaiMetalBall;
	
	int objectCounter;
	float timer;
	
	void Start () {
		// The first call waits a full interval, so with the default 10 it comes ten seconds after
		// Start.
		InvokeRepeating("SpawnMoaiMetalBall", checkInterval, checkInterval);
	}
	
	void SpawnMoaiMetalBall ()
	{
		if (!MoaiMetalBall || !GameObject.FindGameObjectWithTag("MOAI_MetalBall")) {
			if (useSpawnerPosition) {
				foreach (GameObject spawnObject in spawnObjects){
					Instantiate (spawnObject, transform.position, transform.rotation);
					// Both animations are restarted inside the loop, once for each spawned prefab.
					animation.Play(animationName);
					shell.animation.Play("open_mouth");
				}
			}else{
				foreach (GameObject spawnObject in spawnObjects){
					Instantiate (spawnObject);
					animation.Play(animationName);
					shell.animation.Play("open_mouth");
				}
			}
		}
	}
}

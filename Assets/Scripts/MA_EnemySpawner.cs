/*
 * Every 0.3 to 0.7 seconds, spawns one or two Enemy copies at the spawner's position with random x
 * offsets.
 */
using System;
using UnityEngine;

public class MA_EnemySpawner : MonoBehaviour
{
    public GameObject Enemy;

    Transform trans;
    float nextSpawnTime;

	void Awake()
	{
		this.useGUILayout = false;
		
		trans = transform;
		nextSpawnTime = Time.time + UnityEngine.Random.Range(0.3f, 0.7f);
	}
	
	void Update()
	{
		if(Time.time >= nextSpawnTime)
		{
            Vector3 pos = trans.position;
	        int numEnemies = UnityEngine.Random.Range(1, 3);
            for (int i = 0; i < numEnemies; i++)
            {
                // Each x is drawn around the previous enemy's x: from 0, a first draw of 4 makes
                // the second range -2 to 10.
                pos.x = UnityEngine.Random.Range(pos.x - 6, pos.x + 6);
                UnityEngine.Object.Instantiate(Enemy, pos, Enemy.transform.rotation);
            }
			
			nextSpawnTime = Time.time + UnityEngine.Random.Range(0.3f, 0.7f);
		}
	}
}

/*
 * Moves an enemy each frame by fixed x and y steps picked once in Awake, spins it about the
 * vertical axis, spawns an explosion prefab on any collision, and destroys it once it falls below
 * y = -5.
 */
using System;
using UnityEngine;

public class MA_EnemyOne : MonoBehaviour
{
    public GameObject ExplosionParticlePrefab;

    Transform trans;
    float speed;
    float horizSpeed;
    
	void Awake()
	{
		this.useGUILayout = false;
		
		trans = transform;

        speed = UnityEngine.Random.Range(-3, -8)*Time.deltaTime;
        horizSpeed = UnityEngine.Random.Range(-3, 3) * Time.deltaTime;
	}
	
	void OnCollisionEnter(Collision collision)
	{
		// create explosion
        UnityEngine.Object.Instantiate(ExplosionParticlePrefab, trans.position, Quaternion.identity);
	}
	
	void Update()
	{
	    Vector3 pos = trans.position;
        pos.x += horizSpeed;
	    pos.y += speed;
	    trans.position = pos;

        trans.Rotate(Vector3.down * 300 * Time.deltaTime);

		if(trans.position.y < -5)
		{
            UnityEngine.Object.Destroy(this.gameObject);
		}
	}
}

/*
 * Reactivates the Player object one second after it becomes inactive in the hierarchy.
 */
using UnityEngine;

public class MA_PlayerSpawnerControl : MonoBehaviour
{
    public GameObject Player;
    
    float nextSpawnTime;
     
	void Awake()
	{
		this.useGUILayout = false;
		
		// -1 marks no respawn scheduled; Update sets one on the first inactive frame.
		nextSpawnTime = -1;
	}
	
	bool PlayerActive
	{
		get
		{
            return Player.activeInHierarchy;
		}
	}

	void Update()
	{
		if(!PlayerActive)
	    {
			if(nextSpawnTime < 0)
			{
				nextSpawnTime = Time.time + 1;
			}
			if(Time.time >= nextSpawnTime)
			{

            Player.SetActive(true);
                nextSpawnTime = -1;
            }
	    }
	}
}

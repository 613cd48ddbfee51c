/*
 * On start, replaces the Player1-tagged paddle with a replacePaddle copy at the same position and
 * rotation, spawns replaceBall, removes itself, and resets the time scale to normal speed.
 */
using UnityEngine;

public class burst_button : MonoBehaviour
{
	public GameObject replacePaddle;
	public GameObject replaceBall;
	private float originalDeltaTime;
	public string objectTag = "Ball";


	void Update ()
	{
			
	}
	
	void Start ()
	{
		GameObject paddle1 = GameObject.FindGameObjectWithTag ("Player1");

		Instantiate (replacePaddle, paddle1.transform.position, paddle1.transform.rotation);
		Destroy (paddle1);
		// With no position given, the ball keeps the prefab's own position and rotation.
		Instantiate (replaceBall);
			
		Destroy (gameObject);
		Time.timeScale = 1.0f;
		Time.fixedDeltaTime = originalDeltaTime;
				
	}
	
	private void SetOriginalDeltaTime (float input)
	{
		originalDeltaTime = input;
	}
}

/*
 * When a Ball-tagged object hits this powerup, spawns a seeker ball at its position and rotation
 * with its velocity, hands the seeker that ball, and deactivates it so the seeker can restore it
 * later.
 */
using UnityEngine;

public class SeekerBallPowerup : MonoBehaviour
{
	public GameObject seekerBallPrefab;
	
	void OnCollisionEnter(Collision collision)
	{
		if (collision.gameObject.tag == "Ball")
		{
			Transform contactTransform = collision.gameObject.transform;
			GameObject newBall;
			
			newBall = Instantiate(seekerBallPrefab, contactTransform.position, contactTransform.rotation) as GameObject;
			newBall.rigidbody.velocity = collision.rigidbody.velocity;
			newBall.GetComponent<SeekerBall>().SetOriginalBall(collision.collider.gameObject);
			collision.collider.gameObject.SetActiveRecursively(false);
		}
	}
}

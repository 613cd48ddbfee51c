/*
 * Moves toward the nearest collider on layer 9 within seekRadius, or else toward any object tagged
 * Block, and keeps boltEnd on that target. After activationTime seconds it spawns an active copy
 * of the ball set through SetOriginalBall, gives it its own velocity, and destroys both the
 * original and itself.
 */
using UnityEngine;

public class SeekerBall : MonoBehaviour
{
	public float seekRadius = 1;
	public float seekSpeed;
	public float activationTime = 1;

	public GameObject boltEnd;
	private GameObject originalBall;
	private GameObject target;
	int targetIndex;

	void Start()
	{
		Invoke("ReplaceBallWithOriginal", activationTime);
	}

	void FixedUpdate()
	{
		// A target is kept until it is destroyed, because Unity's null check reports destroyed
		// objects as null.
		if (target == null)
		{
			// The mask has only bit 9 set, so only layer 9 is searched.
			int seekLayers = 1 << 9;
			float closestDistance = Mathf.Infinity;

			foreach (Collider targetCollider in Physics.OverlapSphere(transform.position, seekRadius, seekLayers))
			{
				// Squared distances are enough to compare which target is nearest.
				float distance = (targetCollider.transform.position - transform.position).sqrMagnitude;

				if (distance < closestDistance)
				{
					closestDistance = distance;
					target = targetCollider.gameObject;
				}
			}

			if (target == null)
			{
				target = GameObject.FindGameObjectWithTag("Block");
			}
		}
		if (target != null)
		{
			rigidbody.velocity = (target.transform.position - transform.position).normalized * seekSpeed;
			boltEnd.transform.position = target.transform.position;
		}
	}

	void ReplaceBallWithOriginal()
	{
		GameObject newBall;

		newBall = Instantiate(originalBall, transform.position, transform.rotation) as GameObject;
		newBall.SetActiveRecursively(true);
		newBall.rigidbody.velocity = rigidbody.velocity;
		Destroy(originalBall);
		Destroy(gameObject);
	}

	public void SetOriginalBall(GameObject ball)
	{
		originalBall = ball;
	}

	/// <summary>
	/// Cancels the pending swap, so a seeker disabled before activationTime never restores the
	/// original ball.
	/// </summary>
	void OnDisable()
	{
		CancelInvoke();
	}
}

/*
 * Slows game time when this moving body is about to reach the player plane. Each physics step it
 * first raycasts along its z velocity. If a hit is close enough, it sphere-casts along the full
 * velocity, optionally following bounces off borders, and sets slowDownTime only when that path
 * ends on an object tagged "PlayerPlane". Time scale then eases toward timeSlowAmount, or back to
 * 1, based on real elapsed time, and fixedDeltaTime is scaled with it.
 */
using UnityEngine;

public class MissTimeSlow : MonoBehaviour {
	public float timeSlowDistance = 1f;
	public float timeSlowAmount = 0.25f;
	public float timeSlowSmoothIn = 1f;
	public float timeSlowSmoothOut = 1f;
	public float timeSlowVelocityScale = 1f;
	public float timeSlowSphereCastScale = 1f;
	public bool timeSlowBounceCheck = true;
	
	bool  slowDownTime  =  false;
	float lastTimerUpdate;
	float originalFixedDeltaTime;
	
	SphereCollider sphereCollider;
	
	void Start ()
	{
		sphereCollider = gameObject.GetComponent<SphereCollider>();
		lastTimerUpdate = Time.realtimeSinceStartup;
		originalFixedDeltaTime = Time.fixedDeltaTime;
	}
	
	void FixedUpdate ()
	{
		RaycastHit hit;
		int EnemyIgnoreCollisionMask = 3072;
		int BorderAndPlayerMask = 6144;
		int PlayerMask = 7168;
		
		if (Physics.Raycast(transform.position, new Vector3(0.0f, 0.0f, rigidbody.velocity.z), out hit, Mathf.Infinity, EnemyIgnoreCollisionMask)) {
			// The trigger range grows with speed: timeSlowDistance 1, collider radius 0.5, z speed
			// 10 and a scale of 1 give a range of 11.5 units.
			if (hit.distance < timeSlowDistance + sphereCollider.radius + Mathf.Abs(rigidbody.velocity.z) * timeSlowVelocityScale){
				Vector3 sphereCastPosition = transform.position;
				Vector3 sphereCastDirection = rigidbody.velocity;
				bool bouncelessCheck = true;
				if (timeSlowBounceCheck)
				{
					// Follows reflections off borders until a sweep reaches the PlayerPlane or
					// hits nothing.
					while(bouncelessCheck)
					{
						if (!Physics.SphereCast(sphereCastPosition, transform.localScale.y / 2 * timeSlowSphereCastScale, sphereCastDirection, out hit, Mathf.Infinity, BorderAndPlayerMask) || hit.collider.tag == "PlayerPlane")
						{
							bouncelessCheck = false;
						}
						else
						{
							Debug.DrawLine(sphereCastPosition, hit.point + hit.normal * transform.localScale.y / 2, Color.red, 1f);
							// The next sweep starts half the object's y scale out from the surface
							// along its normal, so it begins clear of the border just hit, and the
							// sweep direction is mirrored about that normal.
							sphereCastPosition = hit.point + hit.normal * transform.localScale.y / 2;
							sphereCastDirection = Vector3.Reflect(sphereCastDirection, hit.normal);
						}
					}
				}
				Debug.DrawLine(sphereCastPosition, hit.point, Color.green);
				if (Physics.SphereCast(sphereCastPosition, transform.localScale.y / 2 * timeSlowSphereCastScale, sphereCastDirection, out hit, Mathf.Infinity, EnemyIgnoreCollisionMask))
				{
					if (hit.collider.tag == "PlayerPlane")
					{
						// A thin ray with a third mask confirms the PlayerPlane on the same path.
						// Only this line sets slowDownTime to true; if these casts miss, the flag
						// keeps its value from the previous step.
						if (Physics.Raycast(sphereCastPosition, sphereCastDirection, out hit, Mathf.Infinity, PlayerMask) && hit.collider.tag == "PlayerPlane")
						{
							slowDownTime = true;
						}
					}
				}
			}
			else{
				slowDownTime = false;
			}
		}else{
			slowDownTime = false;
		}
		if(slowDownTime){
			// This uses real seconds since the last step because scaled time shrinks as the
			// slowdown deepens. With timeSlowSmoothIn 1 and 0.02 s elapsed, timeScale moves 2% of
			// the way toward timeSlowAmount.
			float newTimerUpdate = (Time.realtimeSinceStartup - lastTimerUpdate);
			Time.timeScale = Mathf.Lerp(Time.timeScale, timeSlowAmount, newTimerUpdate * timeSlowSmoothIn);
			lastTimerUpdate = Time.realtimeSinceStartup;
		}else{
			float newTimerUpdate = (Time.realtimeSinceStartup - lastTimerUpdate);
			Time.timeScale = Mathf.Lerp(Time.timeScale, 1f, newTimerUpdate * timeSlowSmoothOut);
			lastTimerUpdate = Time.realtimeSinceStartup;
		}
		
		// Scaling fixedDeltaTime with timeScale keeps physics steps equally frequent in real time:
		// at timeScale 0.25 with an original of 0.02, the step becomes 0.005.
		Time.fixedDeltaTime = originalFixedDeltaTime * Time.timeScale;
	}
}

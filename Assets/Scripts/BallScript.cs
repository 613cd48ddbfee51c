/*
 * Moves a ball at a fixed speed along z while clamping its x and y speed. Collisions with the
 * paddles speed it up and change its direction. Goal1 costs a life or ends the game, and Goal2
 * respawns the ball. Which player owns the ball comes from the sign of its z velocity, and only
 * the owner (or any player in single-player) runs the logic.
 */
using UnityEngine;
public class BallScript : MonoBehaviour {
	
	public bool singlePlayer=true;
	public float initialSpeed=1.5f;
	public float speedIncrease=0.1f;
	public float maxSpeed=8;
	public float hitAngle=1f;
	public int ownerPlayerNumber=2;

	public GameObject scoreManager;
	public float resetDelay=1f;
	public string spawnerTag="BallSpawner";
	public bool deductLifeOnSpawn;
	public bool important;

	
	private Vector3 spawnPosition=Vector3.zero;
	
	private float speed=1.5f;
	private int playerNumber;
	private bool gameOver=false;
	private float lastTimerUpdate;	
	/// <summary>
	/// This is the tolerance band around speed inside which FixedUpdate leaves the z velocity
	/// alone.
	/// </summary>
	private float zeroRange=0.1f;
	private float originalFixedDeltaTime;
	public static GameObject Death;

	
    // Use this for initialization

    void Start() { 
	
		// The spawner is optional; without one the ball spawns at Vector3.zero.
		GameObject spawner=GameObject.FindGameObjectWithTag(spawnerTag);
		if(spawner!=null)
		{
		spawnPosition=spawner.transform.position;
		}
	
	
		transform.position=spawnPosition;
		speed=initialSpeed;
		Vector3 v=Vector3.zero;
		// A new ball always starts heading toward negative z at initialSpeed.
		v.z=-speed;
		rigidbody.velocity=v;
		
		lastTimerUpdate=Time.realtimeSinceStartup;
		originalFixedDeltaTime=Time.fixedDeltaTime;
	}
	
	//Fixed speed
	void FixedUpdate()
	{
		if(singlePlayer || playerNumber == ownerPlayerNumber){
			Vector3 v=rigidbody.velocity;
			// Here z is snapped back to ±speed. With speed 1.5 and zeroRange 0.1, a z of 1.2 or
			// 1.7 becomes 1.5 and 1.55 is kept. A z of exactly 0 matches neither branch.
			if((rigidbody.velocity.z<speed-zeroRange && rigidbody.velocity.z>0)||rigidbody.velocity.z>speed + zeroRange)
			{		
				v=rigidbody.velocity;
				v.z=speed;
			}
			else if((rigidbody.velocity.z> -speed+zeroRange && rigidbody.velocity.z<0) ||rigidbody.velocity.z<-speed-zeroRange)
			{
				v=rigidbody.velocity;
				v.z=-speed;
			}
			//Cap the velocity at max speeds
			if(v.x>maxSpeed)
			{
				v.x=maxSpeed;
			}
			else if (v.x<-maxSpeed)
			{
				v.x=-maxSpeed;
			}
			if(v.y>maxSpeed)
			{
				v.y=maxSpeed;
			}
			else if (v.y<-maxSpeed)
			{
				v.y=-maxSpeed;
			}
			rigidbody.velocity=v;
		}
	}
	// Collision logic
	void OnCollisionEnter(Collision collision) 
	{
		if(singlePlayer || playerNumber == ownerPlayerNumber){
			if(collision.collider.tag=="Goal1")
			{
				// The ball is hidden. If lives remain, P1Die brings it back after resetDelay.
				// Otherwise, only an important ball ends the game, and only once. Lerp clamps its
				// factor of 5 to 1, so timeScale is set straight to 0.25.
				gameObject.active=false; 
	         	if(LivesManager.GetLives() > 0)
				{
					Invoke("P1Die",resetDelay);
				}
				else if(!gameOver && important)
				{
					Invoke("GameOver",1);
					gameOver=true;
                    	Death	= Instantiate(Resources.Load("Death")) as GameObject;
						Time.timeScale = Mathf.Lerp(Time.timeScale, 0.25f, 5f);
				}
			}
			if(collision.collider.tag=="Goal2"){
				// Reaching Goal2 resets the speed and serves the ball again from the spawn point
				// toward negative z.
				speed=initialSpeed; 
				transform.position=spawnPosition;
				Vector3 v=Vector3.zero;
				v.z=-speed;
				rigidbody.velocity=v;
			}
			
			if(collision.collider.tag=="Player1"){ //player 2 hit the ball.
				// Each paddle hit raises speed by speedIncrease, up to maxSpeed. For example, 1.5
				// becomes 1.6.
				speed+=speedIncrease;
				if(speed>maxSpeed){
					speed=maxSpeed;
				}
				
				// The sideways velocity is the ball's offset from the paddle centre times
				// hitAngle, so an off-centre hit angles the ball. z then carries the new speed
				// away from the paddle.
				Vector3 forceDirection=(transform.position-collision.collider.transform.position)*hitAngle;
				forceDirection.z=speed;
				rigidbody.velocity=forceDirection;
	
			}
	        if(collision.collider.tag=="Player2"){ //player 1 hit the ball. 
				speed+=speedIncrease;
				if(speed>maxSpeed){
					speed=maxSpeed;
				}
	
				Vector3 forceDirection=(transform.position-collision.collider.transform.position)*hitAngle;
				forceDirection.z=-speed;
				rigidbody.velocity=forceDirection;
			}
			
			
			// The owner is set from the direction of travel. A z of exactly zero is replaced by
			// Vector3.forward so the ball cannot stall.
			if(rigidbody.velocity.z>0)
			{
				ownerPlayerNumber=2;
			}
			else if(rigidbody.velocity.z<0)
			{
				ownerPlayerNumber=1;
			}
			else
			{
				rigidbody.velocity=Vector3.forward;
			}
		}
	}
	
	void GameOver()
	{
		Application.LoadLevel("Game_Over");
	}
	/// <summary>
	/// Respawns the ball at initialSpeed. In single-player it heads toward negative z, otherwise
	/// toward positive z.
	/// </summary>
	void P1Die()
	{
        speed=initialSpeed; 
        transform.position=spawnPosition;
     	Vector3 v=Vector3.zero;
		gameObject.active=true;
		if(singlePlayer){
		v.z=-speed;
        }
		else{
		v.z=speed;
		}
		rigidbody.velocity=v;
	}
}

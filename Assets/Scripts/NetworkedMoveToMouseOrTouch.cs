/*
 * Moves the object toward a target point each frame. When playerNumber equals ownerPlayerNumber,
 * the target is where the mouse ray meets a plane through the object facing along z. Otherwise the
 * target comes only from the syncPosition RPC. A move that leaves the bounds box is undone.
 */
using UnityEngine;

public class NetworkedMoveToMouseOrTouch : MonoBehaviour
{
	public int touchNumber;
	public float mouseSpeed = 1;
	public Vector3 joystickSpeed = Vector3.one;
	public Vector3 joystickMaxThreshold = Vector3.one;
	public Vector3 bounds = Vector3.one;
	public Vector3 optionalOffset = new Vector3(0.0f, 0.5f, 0.0f);
	
	public int ownerPlayerNumber;
	int playerNumber;
	
	//Lerping things
	Vector3 targetPosition;
	Vector3 lastPosition;
	
	//For Networked Movement
	float timeSinceLastNetworkUpdate;
	
	void Start()
	{
		// GetInt returns 0 when the key is unset, so the offset is also removed if FingerOffset
		// was never stored.
		if(PlayerPrefs.GetInt("FingerOffset") == 0) optionalOffset = Vector3.zero;
		
		targetPosition = transform.position;
		lastPosition = transform.position;
	}
	
	void Update()
	{
		//Enable the syncronisation of the object
		timeSinceLastNetworkUpdate += Time.deltaTime;
		

		// playerNumber starts at 0 until SetPlayerNumber runs, so an owner number of 0 matches
		// from the first frame.
		if(this.playerNumber == ownerPlayerNumber)
		{		
			Plane p = new Plane(Vector3.forward, this.transform.position);
			Ray r = Camera.main.ScreenPointToRay(Input.mousePosition);
			float dist = 0;
			if(p.Raycast(r, out dist))
				targetPosition = r.GetPoint(dist) + optionalOffset;
		

			//Only Run on normal sending rate
			if(timeSinceLastNetworkUpdate > 1.0f/Network.sendRate)
			{
				switch(Application.platform)
				{
				case RuntimePlatform.IPhonePlayer:
				default:
					break;
				}
				timeSinceLastNetworkUpdate = 0.0f;
			}
		}
		
		// mouseSpeed is the fraction of the remaining distance covered per frame: 1 snaps to the
		// target, 0.5 halves the gap each frame.
		transform.position = Vector3.Lerp(transform.position, targetPosition, mouseSpeed);

		// The limits are symmetric around the origin and exclusive: with bounds.x 1, reaching x =
		// 1 restores the previous position. z is not checked.
		if(transform.position.x >= bounds.x || transform.position.x <= -bounds.x ||
		   transform.position.y >= bounds.y || transform.position.y <= -bounds.y)
		{
			transform.position = lastPosition;
		}
		lastPosition = transform.position;


	}
	
	void syncPositionGameCenter(string positionString)
	{		
	}

	void SetPlayerNumber(int newPlayerNumber)
	{
		this.playerNumber = newPlayerNumber;
	}
	
	[RPC]	//RPC: Identified by the Remote Procedure Call
	void syncPosition(Vector3 newPosition)
	{
		targetPosition = newPosition;
	}
}

using UnityEngine;

public class ServerClientCamera : MonoBehaviour
{
	int playerNumber;
	
	void SetPlayerNumber(int newPlayerNumber)
	{
		playerNumber = newPlayerNumber;
		
		// if the player number is 2, we need to rotate the camera 180 degrees to face the
		// enemy
		if (playerNumber == 2)
		{
			Vector3 position = transform.position;
			
			// Mirrors the position across z = 0, so z -10 becomes 10. Yaw is set to 180, not
			// added.
			position.z = -position.z;
			
			transform.position = position;
			
			Vector3 cameraHeading = transform.eulerAngles;
			
			cameraHeading.y = 180.0f;
			
			transform.eulerAngles = cameraHeading;
		}
	}
}

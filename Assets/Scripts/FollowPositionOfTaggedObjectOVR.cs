using UnityEngine;

public class FollowPositionOfTaggedObjectOVR : MonoBehaviour {
	
}

using UnityEngine; 

public class DetectClicksAndTouches : MonoBehaviour {
	
}

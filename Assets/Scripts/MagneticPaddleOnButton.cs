using UnityEngine;

/// <summary>
/// No behaviour; both methods are empty.
/// </summary>
public class MagneticPaddleOnButton : MonoBehaviour {

	void Start(){
	}
	
	void Update () {
	}
}

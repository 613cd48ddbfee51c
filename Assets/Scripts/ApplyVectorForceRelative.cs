using UnityEngine;

public class ApplyVectorForceRelative : MonoBehaviour {
	public Vector3 initialForce;
	// Use this for initialization
	void Start () {
		// One push along this object's local axes, so its rotation sets the direction.
		rigidbody.AddRelativeForce(initialForce);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

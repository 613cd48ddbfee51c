using UnityEngine;

public class ApplyVectorForce : MonoBehaviour {
	public Vector3 initialForce;
	// Use this for initialization
	void Start () {
		// One push along world axes; needs a Rigidbody on this object.
		rigidbody.AddForce(initialForce);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

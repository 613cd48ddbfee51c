using UnityEngine;
using Bolt;
using UdpKit;

public class LoadOVROnEscape : MonoBehaviour {
	
	// Update is called once per frame
	void Update () {
		// Releasing Escape currently has no effect.
		if(Input.GetKeyUp(KeyCode.Escape)){
		}
	}
}

/*
 * Locks the cursor once, when the object starts.
 */
using UnityEngine;
using Bolt;
using UdpKit;

public class LockCursor : MonoBehaviour {
	void Start () {
		Screen.lockCursor = true;
	}
}

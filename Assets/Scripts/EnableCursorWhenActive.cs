/*
 * Shows the cursor while this component is enabled and hides it when it is disabled.
 */
using UnityEngine;

public class EnableCursorWhenActive : MonoBehaviour {
	void OnEnable () {
		Screen.showCursor = true;	
	}
	
	void OnDisable () {
		Screen.showCursor = false;	
	}
}

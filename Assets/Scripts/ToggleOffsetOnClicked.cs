/*
 * On a Clicked message, stores FingerOffset in PlayerPrefs as 1 or 0, depending on isOnButton, and
 * shows only the matching button.
 */
using UnityEngine;

public class ToggleOffsetOnClicked : MonoBehaviour {
	public GameObject onButton;
	public GameObject offButton;
	public bool isOnButton = true;
		
	void Clicked() {
		if(isOnButton) {
			PlayerPrefs.SetInt("FingerOffset", 1);
			onButton.active = true;
			offButton.active = false;
		} else {
			PlayerPrefs.SetInt("FingerOffset", 0);
			onButton.active = false;
			offButton.active = true;
		}
	}
}

/*
 * On a Clicked message, hides the pause menu hierarchy and resets the time scale to normal.
 */
using UnityEngine;

public class UnpauseAndDisableMenuOnClicked : MonoBehaviour {
	public GameObject pauseMenuObject;
		
	void Clicked () {
		pauseMenuObject.SetActiveRecursively(false);
		Time.timeScale = 1.0f;
	}
}

/*
 * Loads the scene named levelName whenever this component becomes enabled.
 */
using UnityEngine;

public class LoadLevelOnActive : MonoBehaviour {

	public string levelName;

	void OnEnable () {
		Application.LoadLevel(levelName);
	}
}

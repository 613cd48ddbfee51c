using UnityEngine;

public class LoadNextLevelOnClicked : MonoBehaviour {

	public string loadOnButton = string.Empty;

	/// <summary>
	/// loadOnButton is not read.
	/// </summary>
	void Clicked () {
		LevelManager.LoadNextLevel();
	}
}

/*
 * Keeps one scene-wide instance holding an ordered list of level names, and loads levels by
 * position in that list or by finding the loaded level's name in it. Awake must have run before
 * any static call, since each one reads instance.
 */
using UnityEngine;

public class LevelManager : MonoBehaviour {

    [SerializeField] private static LevelManager instance = null;
    public static LevelManager Instance {
        get { return instance; }
    }

    public string[] levelNames;
    public string[] demoLevelNames;

    /// <summary>
    /// Only the first instance to wake is kept; a later copy destroys its own GameObject.
    /// </summary>
    void Awake() {
        if (instance != null && instance != this)
            Destroy(this.gameObject);
        else
            instance = this;
    }

    // Function that loads a level
    public static void LoadLevelAtIndex(int index) {
        Application.LoadLevel(instance.levelNames[index]);
    }

    public static void LoadNextLevel() {
		int levelIndex = 0;
		Time.timeScale = 1.0f;
		foreach(string name in instance.levelNames){
			// The last listed level, or a level missing from the list, loads nothing.
			if(name == Application.loadedLevelName && levelIndex + 1 < instance.levelNames.Length){
				Application.LoadLevel(instance.levelNames[levelIndex+1]);
			}
			levelIndex++;
		}
	}
	
	/// <summary>
	/// Returns the position of the first listed name matching the loaded level, or -1 if none
	/// matches.
	/// </summary>
	public static int GetLevelIndex(){
		int levelIndex = 0;
		foreach(string name in instance.levelNames){
			if(name == Application.loadedLevelName){
				return levelIndex;
			}
			levelIndex++;
		}
		return -1;
	}
}

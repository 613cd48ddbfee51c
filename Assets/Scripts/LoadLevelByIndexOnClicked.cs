/*
 * Unless cheats are on, hides its level button when index is above the saved "UnlockedLevels"
 * count. It checks at Start and whenever the key-value store changes, and Clicked loads that
 * level.
 */
using UnityEngine;
using System.Collections;

public class LoadLevelByIndexOnClicked : MonoBehaviour {

	public int index;
	
	void Start () {
		lockLevels();
	}

	void keyValueStoreDidChangeEvent(System.Collections.ArrayList keys) {
		lockLevels();
	}
	
	void lockLevels (){
		
		if(!CheatEnabler.cheatsEnabled){
			// With "UnlockedLevels" at 3, indices up to 3 stay active and 4 is hidden; a missing
			// key reads as 0.
			if(index > PlayerPrefs.GetInt("UnlockedLevels")){
				gameObject.active = false;
			}
			else{
				gameObject.active = true;
			}
		}

	}

	void Clicked () {
		LevelManager.LoadLevelAtIndex(index);
	}

	void OnDestroy(){
	}
}

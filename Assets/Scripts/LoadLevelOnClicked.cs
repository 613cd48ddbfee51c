/*
 * After Clicked, waits delay seconds, resets the time scale and loads levelName.
 */
using UnityEngine;
using Bolt;
using UdpKit;

public class LoadLevelOnClicked : MonoBehaviour {
	
	public string levelName;
	public float delay;
	public string loadOnButton = string.Empty;
	public bool scoreLevel;
	
	void Clicked(){
		Invoke("DelayedFunction",delay);
	}
	
	void DelayedFunction(){
		Time.timeScale = 1.0f;
		// Score levels load BUY_GAME instead unless the FULLVERSION pref equals 1.
		if(PlayerPrefs.GetInt("FULLVERSION") != 1 && scoreLevel){
			Application.LoadLevel("BUY_GAME");
		} else {
			Application.LoadLevel(levelName);
		}
	}
}

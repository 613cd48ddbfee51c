/*
 * Loads levelName when the primary mouse button is pressed, checked every frame.
 */
using UnityEngine;
using Bolt;
using UdpKit;

public class LoadLevelOnTap : MonoBehaviour {
	
	public string levelName;
	
	void Update(){
		if(Input.GetMouseButtonDown(0)){
			Application.LoadLevel(levelName);
		}
	}
	
	void OnMouseDown(){
		
	}
}

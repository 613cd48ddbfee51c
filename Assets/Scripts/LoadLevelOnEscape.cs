using UnityEngine;
using Bolt;
using UdpKit;

public class LoadLevelOnEscape : MonoBehaviour {
	
	public string levelName;
	
	// Update is called once per frame
	void Update () {
		// Escape loads levelName on the very first frame it is pressed.
		if(Input.GetKeyDown(KeyCode.Escape)){
			Application.LoadLevel(levelName);
		}
	}
}

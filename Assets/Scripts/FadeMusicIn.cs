using UnityEngine;

public class FadeMusicIn : MonoBehaviour {
	// Use this for initialization
	void Start () {
		// Arguments are fixed in code; no Inspector field sets them.
		MusicManagerSingleton.Instance.FadeUpMusic(5.0f, 1.0f);	
	}
}

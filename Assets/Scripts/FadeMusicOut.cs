using UnityEngine;

public class FadeMusicOut : MonoBehaviour {
	// Use this for initialization
	void Start () {
		// The 3.0 value is fixed here; no Inspector field overrides it.
		MusicManagerSingleton.Instance.FadeDownMusic(3.0f);	
	}
}

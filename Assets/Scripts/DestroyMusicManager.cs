using UnityEngine;

public class DestroyMusicManager : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Assumes the music manager instance exists when this Start runs.
		Destroy(MusicManagerSingleton.Instance.gameObject);
	}
}

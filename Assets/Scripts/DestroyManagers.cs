/*
 * On start, destroys every object tagged DestroyOnGameEnd, such as managers that outlived their
 * scenes.
 */
using UnityEngine;

public class DestroyManagers : MonoBehaviour {

	// Use this for initialization
	void Start () {
        foreach(GameObject gameObject in GameObject.FindGameObjectsWithTag("DestroyOnGameEnd")) {
            Destroy(gameObject);
        }
		
	}
}

/*
 * Provides debug shortcuts that only run while CheatEnabler.cheatsEnabled is true. Holding the
 * left mouse button or the beat key sends "Gib" to every Block-tagged object and its children.
 * Three other keys switch to fullscreen at 1280x720, 1920x1080 or 320x180.
 */
using UnityEngine;

public class AutoBeatLevel : MonoBehaviour {

    public string beatLevelKey = "p";

	public string setResToSevenP = "7";
	public string setResToTenP = "8";
	public string setResToRetro = "6";
	
    // Update is called once per frame
    void Update () {
        if (CheatEnabler.cheatsEnabled) {
            // GetMouseButton and GetKey report a held state, so BeatIt runs again on every frame
            // the button or key stays down.
            if (Input.GetMouseButton(0) || Input.GetKey(beatLevelKey)) {
                BeatIt();
            }
            if (Input.GetKey(setResToSevenP)) {
                Screen.SetResolution(1280, 720, true);
            }
            if (Input.GetKey(setResToTenP)) {
                Screen.SetResolution(1920, 1080, true);
            }
            if (Input.GetKey(setResToRetro)) {
                Screen.SetResolution(320, 180, true);
            }
        }
    }

    void BeatIt() {
        GameObject[] objects = GameObject.FindGameObjectsWithTag("Block");
        foreach (GameObject o in objects) {
            o.BroadcastMessage("Gib");
        }
    }
}

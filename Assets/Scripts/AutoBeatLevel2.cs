/*
 * Sends "Gib" to every Block-tagged object, like the other level-beating shortcut, but only on the
 * frame the key goes down. It is also gated by CheatEnabler.
 */
using UnityEngine;

public class AutoBeatLevel2 : MonoBehaviour {

    public string beatLevelKey = "escape";
	
    // Update is called once per frame
    void Update () {
        if (CheatEnabler.cheatsEnabled && Input.GetKeyDown(beatLevelKey)) {
            BeatIt();
        }
    }

    void BeatIt() {
        GameObject[] objects = GameObject.FindGameObjectsWithTag("Block");
        foreach (GameObject o in objects) {
            o.BroadcastMessage("Gib");
        }
    }
}

/*
 * Polls every checkInterval seconds for Block-tagged objects. Once none remain, it restores normal
 * time, stops SlowTimeWhenClicked and shows the end screen. It then destroys every Ball, Burst and
 * MetalBall object. The levelComplete flag makes this happen only once, although the polling keeps
 * running.
 */
using UnityEngine;

public class DemoComplete : MonoBehaviour {
    public GameObject endLevelScreen;
    public GameObject pauseScreen;
    private bool levelComplete;

    public float checkInterval = 0.5f;

	// Use this for initialization
	void Awake () {

        levelComplete = false;
        // The first check waits one interval as well, so the level cannot complete on its first
        // frame.
        InvokeRepeating("CheckLevelComplete", checkInterval, checkInterval);
	}
	
	void CheckLevelComplete () {
	
        if(!GameObject.FindGameObjectWithTag("Block") && !levelComplete) { // No more blocks
            Time.timeScale = 1;
            SlowTimeWhenClicked.Kill();
            endLevelScreen.SetActiveRecursively(true);

            //Destroy remaining balls
            GameObject[] objects = GameObject.FindGameObjectsWithTag("Ball");
            foreach(GameObject o in objects) {
                Destroy(o);
            }
            objects = GameObject.FindGameObjectsWithTag("Burst");
            foreach(GameObject o in objects) {
                Destroy(o);
            }
            objects = GameObject.FindGameObjectsWithTag("MetalBall");
            foreach(GameObject o in objects) {
                Destroy(o);
            }
            levelComplete = true;
        }
	}
}

/*
 * Polls on a repeating timer for the moment no object tagged "Block" remains, then ends the level
 * once. It removes the pause screen, shows the bonus, stops the timer, restores normal time,
 * records the next level as unlocked, shows the end screen and destroys the leftover balls, bursts
 * and metal balls.
 */
using UnityEngine;

public class LevelComplete : MonoBehaviour
{

	public float checkInterval = .5f;
	public GameObject endLevelScreen;
	public GameObject pauseScreen;

	bool levelComplete;

	void Awake(){
		levelComplete = false;
		// The first check runs checkInterval seconds after Awake, then every checkInterval
		// seconds; with the default 0.5 that is at 0.5 s, 1 s, 1.5 s and so on.
		InvokeRepeating("CheckLevelComplete", checkInterval, checkInterval);
	}
	
	void CheckLevelComplete ()
	{
		// levelComplete makes the teardown run only once even though the invoke keeps repeating.
		if (!GameObject.FindGameObjectWithTag("Block") && !levelComplete){
			Destroy(pauseScreen);
			BonusManager.DisplayBonus();
			TimeManager.PauseTimer();
			// Cancels any slow motion still in effect, so the end screen runs at normal speed.
			Time.timeScale = 1f;
			SlowTimeWhenClicked.Kill();

			// This only ever raises the stored unlock count: finishing index 2 with
			// "UnlockedLevels" at 5 leaves it at 5, and with it at 1 sets it to 3.
			if(LevelManager.GetLevelIndex()+1 > PlayerPrefs.GetInt("UnlockedLevels")){
				PlayerPrefs.SetInt("UnlockedLevels", LevelManager.GetLevelIndex() + 1);
				PlayerPrefs.Save();
			}

			endLevelScreen.SetActiveRecursively(true);
			
			GameObject[] balls;
			balls = GameObject.FindGameObjectsWithTag("Ball");
			foreach (GameObject ball in balls){
				Destroy (ball);
			}

			GameObject[] Bursts;
			Bursts = GameObject.FindGameObjectsWithTag("Burst");
			foreach (GameObject Burst in Bursts){
				Destroy (Burst);
			}

			GameObject[] MetalBalls;
			MetalBalls = GameObject.FindGameObjectsWithTag("MetalBall");
			foreach (GameObject MetalBall in MetalBalls){
				Destroy (MetalBall);
			}

			levelComplete = true;
		}
	}
}

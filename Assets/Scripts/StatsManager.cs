/*
 * At start, writes lives lost and total elapsed time into each TextMesh on objects with the
 * configured tags, then reports the score.
 */
using UnityEngine;
using System;

public class StatsManager : MonoBehaviour
{
	public string livesLostDisplayTag = "LivesLost";
	public string timeElapsedDisplayTag = "Time";
		
	void Start()
	{
		foreach(GameObject livesDisplayObject in GameObject.FindGameObjectsWithTag(livesLostDisplayTag))
		{
			// D8 pads to eight digits; for example, 3 becomes 00000003.
			livesDisplayObject.GetComponent<TextMesh>().text = LivesManager.GetLostLives().ToString("D8");
		}		

		// Displays in "hh:mm:ss" format.
		TimeSpan time = new TimeSpan(0,0,(int)TimeManager.GetTotalTimeElapsed());

		// Elapsed time is cut to whole seconds, so 3725.9 is shown as 01:02:05.
		foreach(GameObject timeDisplayObject in GameObject.FindGameObjectsWithTag(timeElapsedDisplayTag))
		{
			timeDisplayObject.GetComponent<TextMesh>().text = time.ToString();
		}

		ScoreManager.ReportScore();
	}
}

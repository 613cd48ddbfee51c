/*
 * Records the score at Start. On Clicked, it removes the points gained since then and reloads the
 * current level.
 */
using UnityEngine;

public class RestartLevelOnClicked : MonoBehaviour
{
	private int levelStartScore;
	private int levelQuitScore;
	
	public string scoreDisplayTag = "Score";
		
	void Start ()
	{
		levelStartScore = ScoreManager.GetScore();	
	}
	
	void Clicked ()
	{
		levelQuitScore = ScoreManager.GetScore();
		
		// For example, a start score of 100 and a quit score of 140 pass 40 to SubPoints.
		levelQuitScore -= levelStartScore;
		
		ScoreManager.SubPoints(levelQuitScore);
		
	   Application.LoadLevel(Application.loadedLevelName); 
	}
}

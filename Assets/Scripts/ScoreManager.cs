using UnityEngine;

public class ScoreManager : MonoBehaviour {
	private static ScoreManager instance = null;
	/// <summary>
	/// Creates a bare ScoreManager on first access if none exists yet, so static calls never meet
	/// null.
	/// </summary>
	public static ScoreManager Instance
	{
		get
		{
			if (instance != null) 
				return instance;

			GameObject go = new GameObject();
			instance = go.AddComponent<ScoreManager>();

			return instance;
		}
	}

	public string scoreDisplayTag = "Score";

	private int currentScore;

	void Awake()
	{
		// A second copy, for example from a reloaded scene, removes itself so the score survives
		// level loads.
		if (instance != null && instance != this) 
		{
			Destroy (gameObject);
			return;
		}

		instance = this;
		DontDestroyOnLoad(gameObject);
	}

	void Update ()
	{
		GameObject[] scoreText;
		scoreText = GameObject.FindGameObjectsWithTag(scoreDisplayTag);
		foreach (GameObject score in scoreText){
			// D8 pads to eight digits: 1500 shows as "00001500".
			score.GetComponent<TextMesh>().text = currentScore.ToString("D8");
		}
	}

	public static void AddPoints(int points)
	{
		Instance.currentScore += points;
	}

	public static void SubPoints(int points)
	{
		Instance.currentScore -= points;
	}

	public static int GetScore()
	{
		return Instance.currentScore;
	}

	/// <summary>
	/// Keeps the best score reported so far.
	/// </summary>
	public static void ReportScore()
	{
		if(GetScore() > PlayerPrefs.GetInt("HighScore")){
			PlayerPrefs.SetInt("HighScore", GetScore());
			PlayerPrefs.Save();
		}
	}
}

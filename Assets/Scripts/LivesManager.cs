/*
 * Keeps a lives count that survives scene loads. The static methods go through Instance, which
 * creates a bare LivesManager on first use if none exists yet. Start keeps the first instance and
 * destroys any later duplicate. Each frame the count is written into every TextMesh tagged
 * livesDisplayTag.
 */
using UnityEngine;

public class LivesManager : MonoBehaviour {
	private static LivesManager instance = null;
	public static LivesManager Instance
	{
		get
		{
			if (instance != null) 
				return instance;

			GameObject go = new GameObject();
			instance = go.AddComponent<LivesManager>();

			return instance;
		}
	}
	
	public int initialLives = 10;
	public string livesDisplayTag = "Lives";

	private int currentLives;
	private int lostLives;

	void Start()
	{
        if (instance != null && instance != this) 
		{
			Destroy (gameObject);
			return;
		}
		
		instance = this;
		DontDestroyOnLoad(gameObject);

		currentLives = initialLives;
	}
	
	void Update ()
	{
		GameObject[] livesText;
		livesText = GameObject.FindGameObjectsWithTag(livesDisplayTag);
		foreach (GameObject lives in livesText){
			// "D3" pads the count to three digits, so 7 shows as "007" and 12 as "012".
			lives.GetComponent<TextMesh>().text = currentLives.ToString("D3");
		}

		if(CheatEnabler.cheatsEnabled && Input.GetKeyUp(KeyCode.L)){
			ResetLives();
		}

	}

	public static void RemoveLife()
	{
		// There is no lower bound here; LoseLifeOnStart checks that GetLives is above zero before
		// calling this.
		Instance.currentLives--;
		Instance.lostLives++;
	}
	
	public static void AddLife()
	{
		Instance.currentLives++;
	}

	public static void ResetLives()
	{
		// Only currentLives is reset; lostLives keeps its running total.
		Instance.currentLives = Instance.initialLives;
	}

	public static int GetLives()
	{
		return Instance.currentLives;
	}

	public static int GetLostLives()
	{
		return Instance.lostLives;
	}

}

using UnityEngine;

public class TimeManager : MonoBehaviour {
	private static TimeManager instance = null;
	/// <summary>
	/// Creates a bare TimeManager on first access if none exists yet, so static calls never meet
	/// null.
	/// </summary>
	public static TimeManager Instance
	{
		get
		{
			if (instance != null) 
				return instance;

			GameObject go = new GameObject();
			instance = go.AddComponent<TimeManager>();

			return instance;
		}
	}

	public float levelTime = 300;

	private float timeLeft;
	private float totalTimeElapsed;
	private bool paused;

	void Awake()
	{
		// A second copy, for example from a reloaded scene, removes itself so the clock survives
		// level loads.
		if (instance != null && instance != this) 
		{
			Destroy (gameObject);
			return;
		}

		instance = this;
		DontDestroyOnLoad(gameObject);

		timeLeft = levelTime;
	}

	void Update ()
	{
		// Scaled time, so slow motion slows the clock and a paused game stops it.
		if(!paused){
			timeLeft = Mathf.Max(timeLeft - Time.deltaTime, 0);
			totalTimeElapsed += Time.deltaTime;
		}
	}

	/// <summary>
	/// Whole seconds left: 12.7 s shows as 12.
	/// </summary>
	public static int GetTime()
	{
		return (int)Instance.timeLeft;
	}

	public static void ResetTime()
	{
		Instance.timeLeft = Instance.levelTime;
	}

	public static void PauseTimer()
	{
		Instance.paused = true;
	}

	public static void UnpauseTimer()
	{
		Instance.paused = false;
	}

	/// <summary>
	/// Seconds played unpaused since the game began; ResetTime leaves it alone.
	/// </summary>
	public static float GetTotalTimeElapsed()
	{
		return Instance.totalTimeElapsed;
	}
}

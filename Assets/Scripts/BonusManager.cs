/*
 * Computes and shows the end-of-level bonus. DisplayBonus turns the remaining time and lives into
 * point totals. After bonusDelay, StartCountdown adds those points to ScoreManager and zeroes
 * them. Update then rolls the on-screen figures down to zero and writes them, plus the time, to
 * tagged TextMeshes outside the "Score" scene. Everything goes through a single static instance.
 */
using UnityEngine;

public class BonusManager : MonoBehaviour {
    private static BonusManager instance = null;

    public static BonusManager Instance
    {
        get { return BonusManager.instance; }
    }

	public string timeBonusTag = "Time";
	public string timeDisplay = "TimeDisplay";
	public string livesBonusTag = "LivesLost";
	
	public int timeBonusPerSecond = 100;
	public int livesBonusPerLife = 10000;
	
	private int actualTimeBonus;
	private int displayedTimeBonus;
	private int actualLivesBonus;
	private int displayedLivesBonus;
	
	/// <summary>
	/// This rate is in points per second. At 60 fps the figures drop by about 166 per frame.
	/// </summary>
	private float updateSpeed = 9999;
	private float bonusDelay = 0.1f;
	
	private bool countdown;
	
	private bool timeBonusDone;
	private bool livesBonusDone;
	
	// Use this for initialization
	void Start () {
        // The first instance to run Start is kept and any later one destroys its whole GameObject.
        // The static methods need Start to have run first, because Instance is null until then.
        if(instance != null && instance != this) {
            Destroy(this.gameObject);
            return;
        } else {
            instance = this;
        }
	}
	
	// Update is called once per frame
	void Update () {
		// Before the countdown starts, the displayed figures simply mirror the actual ones.
		if(!countdown){
			displayedLivesBonus = actualLivesBonus;
			displayedTimeBonus = actualTimeBonus;
		}
		
		else {
	        // Once the actual values drop to 0 the displayed figures tick down, stopping at the
	        // actual value.
	        if(displayedTimeBonus > actualTimeBonus){
	            // Mathf.Max keeps the figure from undershooting. For example, 100 displayed with a
	            // step of 166 lands on 0, not -66.
	            displayedTimeBonus = Mathf.Max(displayedTimeBonus - (int) (updateSpeed * Time.deltaTime), actualTimeBonus);
	        }			
	        else if (displayedTimeBonus < actualTimeBonus) {
				// A rise in the actual value is shown at once, without animation.
				displayedTimeBonus = actualTimeBonus;
	        }
		
			if(displayedLivesBonus > actualLivesBonus){
				displayedLivesBonus = Mathf.Max(displayedLivesBonus - (int) (updateSpeed * Time.deltaTime), actualLivesBonus);
			}
			else if (displayedLivesBonus < actualLivesBonus){
				displayedLivesBonus = actualLivesBonus;
			}
        }
		
		if(Application.loadedLevelName != "Score") {
			GameObject[] objects = GameObject.FindGameObjectsWithTag(timeBonusTag);
			
		    foreach(GameObject o in objects)
		    {
				// "D8" pads with zeros to eight digits, so 4500 shows as "00004500".
				o.GetComponent<TextMesh>().text = displayedTimeBonus.ToString("D8");
		    }
		
			objects = GameObject.FindGameObjectsWithTag(livesBonusTag);
			
		    foreach(GameObject o in objects)
		    {
				o.GetComponent<TextMesh>().text = displayedLivesBonus.ToString("D8");
		    }
			
			objects = GameObject.FindGameObjectsWithTag(timeDisplay);
			
		    foreach(GameObject o in objects)
		    {
				// "D3" pads the time to three digits, so 45 shows as "045".
				o.GetComponent<TextMesh>().text = TimeManager.GetTime().ToString("D3");
		    }
		}
	}

	public static void DisplayBonus(){
		// For example, 45 seconds at 100 per second gives 4500, and 3 lives at 10000 each gives
		// 30000.
		Instance.actualTimeBonus = Instance.timeBonusPerSecond * TimeManager.GetTime();
		Instance.actualLivesBonus = Instance.livesBonusPerLife * LivesManager.GetLives();
		Instance.Invoke("StartCountdown", Instance.bonusDelay);
	}
	
	void StartCountdown(){
		// The points are added once, here. Because the actual values are then zero, the displayed
		// figures roll down from their old totals.
		ApplyBonusToScore();
		countdown = true;
	}
	
	public static void ApplyBonusToScore(){
		ScoreManager.AddPoints((Instance.actualTimeBonus + Instance.actualLivesBonus));
		// Zeroing the actual values stops a second call from adding the same bonus again.
		Instance.actualTimeBonus = 0;
		Instance.actualLivesBonus = 0;
	}
	
	/// <summary>
	/// Adds any bonus not yet applied and clears all state, including the displayed figures, so the
	/// next level starts from zero.
	/// </summary>
	public static void ApplyAndReset(){
		ScoreManager.AddPoints((Instance.actualTimeBonus + Instance.actualLivesBonus));
		Instance.actualTimeBonus = 0;
		Instance.actualLivesBonus = 0;
		Instance.countdown = false;
		Instance.timeBonusDone = false;
		Instance.livesBonusDone = false;
		Instance.displayedTimeBonus = 0;
		Instance.displayedLivesBonus = 0;
	}

}

using UnityEngine;

public class LoseLifeOnStart : MonoBehaviour {
	
	public static GameObject Death;

	void Start () {
		// A life is spent on each start while any remain; at zero the game ends instead.
		if(LivesManager.GetLives() > 0){
			LivesManager.RemoveLife();
		}

		else{
			Invoke("GameOver", 1f);
			Death = Instantiate(Resources.Load("Death")) as GameObject;
			// A Lerp factor above 1 is clamped, so this sets timeScale straight to 0.25.
			Time.timeScale = Mathf.Lerp(Time.timeScale, .25f, 5f);
		}
	}
	
	void GameOver(){
		CameraFade.FadeOutMain();
		Application.LoadLevel("Game_Over");
	}
}

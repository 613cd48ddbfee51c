/*
 * Arms a level change while an object with a valid tag touches this one, by collision or trigger,
 * and shows delayIndicator while armed. Releasing the left mouse button while armed spawns
 * clickedEffect and shows the indicator. It then resets the timer and, after half a second, loads
 * either the next level from LevelManager or the scene named in level.
 */
using UnityEngine;
using System.Collections;

public class ExitGameOnCollideWithDelay : MonoBehaviour {

    public string[] validTags;
    public GameObject delayIndicator;
    public GameObject clickedEffect;
	
	public bool loadNextLevel;
	public bool ignoreTimeScale;
    
	/// <summary>
	/// This flag is true only between a matching enter and its exit. Update reads it.
	/// </summary>
	private bool readyToLoad = false;	
	
	public float delay=1f;
    public string level = string.Empty;
    
	public float bumpVelocity = 100;
    
    void OnCollisionEnter(Collision collision)
    {
        foreach (string tag in validTags){
			if(collision.collider.tag==tag){
				if(delayIndicator != null){
					delayIndicator.SetActive(true);
				}
				// Only the first matching tag is needed, so the loop stops there.
				readyToLoad = true;
				break;	
			}
        }
    }
 
    void OnTriggerEnter(Collider collider)
    {
        foreach (string tag in validTags)
        {
        	if(collider.tag==tag){
				if(delayIndicator != null){
					delayIndicator.SetActive(true);
				}
				readyToLoad = true;
				break;	
			}
		}
    }
	
	void OnCollisionExit(Collision collision){
		foreach (string tag in validTags)
        {
			if(collision.collider.tag==tag)
			{
				if(delayIndicator != null){
					delayIndicator.SetActive(false);
				}
				// Leaving contact disarms the load, so a click after that does nothing.
				readyToLoad = false;
				break;
			}
        }
	}
	
	void OnTriggerExit(Collider collider){
		foreach (string tag in validTags)
        {
			if(collider.tag==tag)
			{
				if(delayIndicator != null){
					delayIndicator.SetActive(false);
				}
				readyToLoad = false;
				break;
			}
		}
	}
	
	public void Update(){
		// GetMouseButtonUp is true only on the frame the button is released, so each release
		// triggers at most one load.
		if(readyToLoad && Input.GetMouseButtonUp(0)){
			if(loadNextLevel){
				// clickedEffect must be assigned; both branches instantiate it at this object's
				// pose.
				Instantiate(clickedEffect, this.transform.position, this.transform.rotation);

				if(delayIndicator != null){
					delayIndicator.SetActiveRecursively(true);
				}
				Invoke("NextLevel", 0.5f);
				// The timer is reset at once, before the delayed load runs.
				TimeManager.ResetTime();
			}
			else{
				Instantiate(clickedEffect, this.transform.position, this.transform.rotation);

				if(delayIndicator != null){
					delayIndicator.SetActiveRecursively(true);
				}
				Invoke("LoadLevel", 0.5f);
				TimeManager.ResetTime();
			}
		}
	}
	
    IEnumerator StartCountdown()
    {
        if(delayIndicator != null){
   	     	delayIndicator.SetActive(true);
   	    }
		 // When ignoreTimeScale is set, the wait follows real time, so it still ends when
		 // timeScale is 0.
		 float initialT =Time.realtimeSinceStartup;
		 float t = initialT;
		
		while(t<delay + initialT)
		{
			if(ignoreTimeScale){ 
				t = Time.realtimeSinceStartup;
 			}
			else{
				t+=Time.deltaTime;
			}
			yield return null;
		}
		if(loadNextLevel){
			CameraFade.FadeOutMain();
			Invoke("NextLevel", 0.5f);
			TimeManager.ResetTime();
		}
		else{
			CameraFade.FadeOutMain();
			Invoke("LoadLevel", 0.5f);
			TimeManager.ResetTime();
		}
    }
	
	/// <summary>
	/// Invoke calls this by name; it hands off to LevelManager to pick the next scene.
	/// </summary>
	void NextLevel(){
		LevelManager.LoadNextLevel();
	}
	
	/// <summary>
	/// Loads the scene named in level, which must be set whenever loadNextLevel is false.
	/// </summary>
	void LoadLevel(){
		Application.LoadLevel(level);
	}
}

/*
 * Arms itself when a collider whose tag is in validTags touches or enters it, and shows the
 * optional delayIndicator; a matching exit disarms it. While armed, a press of Space, Fire1, the
 * Cardboard trigger or the left mouse button spawns clickedEffect. Half a second later it loads
 * either the next level or the scene named level, and the game timer is reset at once.
 * StartCountdown takes a slower route: it waits delay seconds, fades out, then loads the same way.
 */
using UnityEngine;
using System.Collections;

public class LoadLevelOnCollideWithDelay : MonoBehaviour {
	
	public float delay = 1f; // time to wait before firing target function
	public string level = string.Empty; // The level to load
	public string[] validTags; // list of game tags that will trigger load
	public GameObject delayIndicator; // particle effect or makeshift progress bar
	public GameObject clickedEffect;
	public bool loadNextLevel = false;
	public bool ignoreTimeScale = false;
	public float bumpVelocity = 100;

	/// <summary>
	/// Enter events set this flag and exit events clear it; if two matching colliders are inside,
	/// the first one to leave disarms it.
	/// </summary>
	bool readyToLoad;

	void OnCollisionEnter(Collision collision)
	{
		// Tags must match exactly, so an empty validTags never arms the component.
		foreach (string tag in validTags) {
			if (collision.collider.tag == tag) {
				if (delayIndicator != null) {
					delayIndicator.SetActive(true);
				}
				readyToLoad = true;
				break;
			}
		}
	}

	void OnTriggerEnter(Collider collider)
	{
		foreach (string tag in validTags) {
			if (collider.tag == tag) {
				if (delayIndicator != null) {
					delayIndicator.SetActive(true);
				}
			
				readyToLoad = true;
				break;
			}
		}
	}
	
	

	void OnCollisionExit(Collision collision)
	{
		foreach (string tag in validTags) {
			if (collision.collider.tag == tag) {
				if (delayIndicator != null) {
					delayIndicator.SetActive(false);
				}
		
				readyToLoad = false;
				break;
			}
		}
	}

	void OnTriggerExit(Collider collider)
	{
		foreach (string tag in validTags) {
			if (collider.tag == tag) {
				if (delayIndicator != null) {
					delayIndicator.SetActive(false);
				}
	
				readyToLoad = false;
				break;
			}
		}
	}

	public void Update() {
		if(readyToLoad){
			if( Input.GetKeyDown(KeyCode.Space) || Input.GetButtonDown("Fire1") || Cardboard.SDK.CardboardTriggered || Input.GetMouseButtonDown(0)){
				if(loadNextLevel){
					Instantiate(clickedEffect, transform.position, transform.rotation);
					// Unlike delayIndicator, clickedEffect must be assigned.
					if (delayIndicator != null) {
						delayIndicator.SetActiveRecursively(true);
					}
					// Loads the "PFX_FadeOut" prefab from Resources and spawns it; only the
					// next-level route does this.
					Instantiate(Resources.Load("PFX_FadeOut"));
					// Invoke counts scaled time, so a reduced timeScale stretches this half
					// second.
					Invoke("NextLevel", 0.5f);
					TimeManager.ResetTime();
				}
				else{
					Instantiate(clickedEffect, transform.position, transform.rotation);
					if (delayIndicator != null) {
						delayIndicator.SetActiveRecursively(true);
					}
					Invoke("LoadLevel", 0.5f);
					TimeManager.ResetTime();
				}
			}
		}
	}
	
	IEnumerator StartCountdown() {
		
		float initialT = Time.realtimeSinceStartup;
		float t = Time.realtimeSinceStartup;
		// With ignoreTimeScale set, t follows real time, so a delay of 1 ends one real second
		// after the start at any timeScale; otherwise t advances by scaled frame time.
		while (t < delay + initialT) {
			if (ignoreTimeScale) {
				t = Time.realtimeSinceStartup;
			}
			
			else{
				t += Time.deltaTime;
			}
			yield return null;
		}
		
		if(loadNextLevel){
			CameraFade.FadeOutMain();
			Invoke("NextLevel", 0.5f);
			TimeManager.ResetTime();
		}
		else {
			CameraFade.FadeOutMain();
			Invoke("LoadLevel", 0.5f);
			TimeManager.ResetTime();
		}
		
	}
	
	void NextLevel(){
		LevelManager.LoadNextLevel();
	}

	void LoadLevel () {
		Application.LoadLevel(level);
	}
}

/*
 * Pauses the game by swapping the GUI for a pause menu and nearly freezing time, then resumes it.
 * A pause can come from Escape, a Clicked message, or a trigger collider with a listed tag once
 * the one-second start delay has passed; Escape and Clicked also resume, as does a mouse release
 * or a Cardboard trigger; menuActive holds the state between them.
 */
using UnityEngine;
using System.Collections;


public class PauseAndDisplayMenuOnClicked : MonoBehaviour 
{
	public GameObject pauseMenuObject;
	public GameObject guiObject;
	public GameObject camRoot;
	public GameObject ovrCam;

	private bool menuActive;
	public string[] validTags;
	private bool startPauseDelay;
	public string levelToLoad = "Quick_Exit";
	/// <summary>
	/// Used as the normal physics step, both for scaling while paused and for restoring afterwards.
	/// </summary>
	private float originalFixedDeltaTime = 0.02f;

	void Start () 
	{
		Time.timeScale = 1;
		StartCoroutine(NoPauseAtStart());
	}

	void OnTriggerEnter(Collider collider)
	{
		foreach(string tag in validTags)
		{
			// If a collider matches several listed tags it still pauses only once, because
			// menuActive is true after the first match.
			if(collider.tag == tag && startPauseDelay && !menuActive)
			{
				Pause();
			}
		}
	}

	IEnumerator NoPauseAtStart()
	{
		yield return new WaitForSeconds(1);
		startPauseDelay = true;
	}
	
	void Update () 
	{
		if(Input.GetKeyDown(KeyCode.Escape)) //escape
		{
			if(!menuActive)
			{
				Pause();
			}
			else
			{
				Unpause();
			}
		}
		if(Input.GetMouseButtonUp(0) || Cardboard.SDK.CardboardTriggered)
		{
			if(menuActive)
			{
				Unpause();
			}
		}
	}

	void Pause()
	{
		pauseMenuObject.SetActiveRecursively(true);
		guiObject.SetActiveRecursively(false);
		
		// Epsilon is the smallest positive scale, so game time barely advances while paused.
		Time.timeScale = float.Epsilon;
		// Scaling the step by the same factor keeps the number of physics steps per real second
		// unchanged: 0.02 × scale game seconds per step, at scale game seconds per real second, is
		// still 50 steps a second.
		Time.fixedDeltaTime = originalFixedDeltaTime * Time.timeScale;
		
		menuActive = true;
	}

	void Unpause()
	{
		pauseMenuObject.SetActiveRecursively(false);
		Time.timeScale = 1;
		Time.fixedDeltaTime = originalFixedDeltaTime;
		menuActive = false;
		StartCoroutine(PlayAfterDelay());
		CardboardHead.Recenter = true;
	}
	
	IEnumerator PlayAfterDelay()
	{
		yield return new WaitForSeconds(0.1f);
		guiObject.SetActiveRecursively(true);
	}

	void Clicked () 
	{
		if(!menuActive)
		{
			Pause();
		}
		else
		{
			Unpause();
		}
	}

	/// <summary>
	/// Restores normal time so a paused state does not outlast this object.
	/// </summary>
	void OnDestroy()
	{
		Time.timeScale = 1;
		Time.fixedDeltaTime = originalFixedDeltaTime;
	}
}

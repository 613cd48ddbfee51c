using UnityEngine;

public class Moai_Magnet : MonoBehaviour {
	public string singleAnimationName;
	public string bothAnimationName;
	
	GameObject animationObject;
	/// <summary>
	/// Magnets standing: each counts itself up in Start and down in OnDestroy. Static, so it outlives
	/// scene loads; ResetMagnets clears it.
	/// </summary>
	public static int activeMagnets = 0;

	public string animationObjectTag = "MoaiShell";

	void Start () {
		animationObject = GameObject.FindGameObjectWithTag(animationObjectTag);
		// The first magnet plays the single animation, the second the combined one, a third or
		// later nothing; every one is counted.
		if (activeMagnets == 1)
		{
			Debug.Log("Playing " + bothAnimationName + " on " + animationObject, animationObject); 

			animationObject.animation.Rewind(singleAnimationName);
			animationObject.animation.Rewind(bothAnimationName);
			animationObject.animation.Play(bothAnimationName);
		}
		else if (activeMagnets == 0)
		{
			Debug.Log("Playing " + singleAnimationName + " on " + animationObject, animationObject);
			
			animationObject.animation.Rewind(bothAnimationName);
			animationObject.animation.Rewind(singleAnimationName);
			animationObject.animation.Play(singleAnimationName);
		}
		activeMagnets++;
	}
	
	void OnDestroy(){
		activeMagnets--;
	}
}

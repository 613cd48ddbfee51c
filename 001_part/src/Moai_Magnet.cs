using UnityEngine;

public class Moai_Magnet : MonoBehaviour {
	public string singleAnimationName;
	public string bothAnimationName;
	
	GameObject animationObject;
	/// <summary>
	/// Shared across scenes and never reset here, so a stale count changes which animation plays.
	/// </summary>
	public static int activeMagnets = 0;

	public string animationObjectTag = "MoaiShell";

	void Start () {
		animationObject = GameObject.FindGameObjectWithTag(animationObjectTag);
		// The second magnet plays the combined animation; a third or later plays nothing but is
		// still counted down on destroy.
		if (activeMagnets == 1)
		{
			Debug.Log("Playing " + bothAnimationName + " on " + animationObject, animationObject); 

			animationObject.animation.Rewind(singleAnimationName);
			animationObject.animation.Rewind(bothAnimationName);
			animationObject.animation.Play(bothAnimationName);
			activeMagnets++;
		}
		else if (activeMagnets == 0)
		{
			Debug.Log("Playing " + singleAnimationName + " on " + animationObject, animationObject);
			
			animationObject.animation.Rewind(bothAnimationName);
			animationObject.animation.Rewind(singleAnimationName);
			animationObject.animation.Play(singleAnimationName);
			activeMagnets++;
		}
	}
	
	void OnDestroy(){
		// Decrements even for magnets that played nothing, so the count can drift below the number
		// active.
		activeMagnets--;
	}
}

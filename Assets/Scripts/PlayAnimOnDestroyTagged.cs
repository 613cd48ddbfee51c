/*
 * At start, finds an object with the given tag and keeps it; when this object is destroyed, it
 * rewinds and replays the named animation there.
 */
using UnityEngine;

public class PlayAnimOnDestroyTagged : MonoBehaviour 
{
	public string animationObjectTag = "MoaiShell";
	public string singleAnimationName;
	GameObject animationObject;
	
	void Start()
	{
		animationObject = GameObject.FindGameObjectWithTag(animationObjectTag);
	}
	
	void OnDestroy()
	{
		animationObject.animation.Rewind(singleAnimationName);
		animationObject.animation.Play(singleAnimationName);
	}
}

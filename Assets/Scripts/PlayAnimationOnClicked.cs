using UnityEngine;

/// <summary>
/// This script is movable or you can edit the script so the animation is stored on the same object.
/// </summary>
public class PlayAnimationOnClicked : MonoBehaviour
{
	public GameObject[] objects;
	public string animationName;

	void Clicked ()
	{
		foreach(GameObject go in objects)
		{
			// Each object needs an Animation holding a clip named animationName.
			go.animation.Play(animationName);
		}
	}
}

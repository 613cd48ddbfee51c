using UnityEngine;

/// <summary>
/// The camera fade is the "PFX_FadeOut" effect, as CameraFadeOutAfterTime spawns it.
/// </summary>
public class CameraFade : MonoBehaviour {

	public static void FadeOutMain()
	{
		Instantiate(Resources.Load("PFX_FadeOut"));
	}

	/// <summary>
	/// Removes the fade that is showing, with no fade back in.
	/// </summary>
	public static void InstaFadeIn()
	{
		GameObject fade = GameObject.Find("PFX_FadeOut(Clone)");
		if(fade != null)
		{
			Destroy(fade);
		}
	}
}

using UnityEngine;

/// <summary>
/// Before using please set "url" to an appropriate URL value.
/// </summary>
public class OpenLinkOnClicked : MonoBehaviour {
	
	public string url;

	private void Clicked()
	{
		Screen.fullScreen = false;
		// OpenURL is found by name and runs 0.1 s after leaving full screen.
		Invoke("OpenURL", 0.1f);
	}
	
	private void OpenURL()
	{
		Application.OpenURL(url);
	}
}

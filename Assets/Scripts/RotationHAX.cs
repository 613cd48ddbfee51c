/*
 * When the device starts in portrait, upside-down portrait, face up or face down, forces
 * landscape-left for half a second and then returns to auto-rotation.
 */
using UnityEngine;
using System.Collections;

public class RotationHAX : MonoBehaviour 
{

	// Hack for quick 360 capture requirement
	IEnumerator Start () 
	{
		switch(Input.deviceOrientation)
		{
			case DeviceOrientation.FaceDown:
			case DeviceOrientation.FaceUp:
			case DeviceOrientation.PortraitUpsideDown:
			case DeviceOrientation.Portrait:
				Screen.orientation = ScreenOrientation.LandscapeLeft;
				yield return new WaitForSeconds(.5f);
				Screen.orientation = ScreenOrientation.AutoRotation;
				break;
		}
		yield return null;
	}
}

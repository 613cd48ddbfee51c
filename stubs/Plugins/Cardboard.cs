// Stand-in for the headset SDK (a device): the trigger is pulled by the host, and is true in that frame only.
using UnityEngine;

public class Cardboard
{
	public static readonly Cardboard SDK = new Cardboard();
	int pulledFrame = -1;

	public void PullTrigger() { pulledFrame = Time.frameCount; }
	public bool CardboardTriggered { get { return pulledFrame == Time.frameCount; } }
}

public static class CardboardHead
{
	public static bool Recenter;
}

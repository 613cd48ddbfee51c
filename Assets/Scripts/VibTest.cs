/*
 * Draws a 100 by 32 button near the top left on each GUI pass and vibrates the handheld device
 * when it is pressed; the enums that follow only declare named option values.
 */
using System;
using UnityEngine;

[Serializable]
public class VibTest : MonoBehaviour
{
    public virtual void OnGUI()
    {
        if (GUI.Button(new Rect(0, 10, 100, 32), "Vibrate!"))
            Handheld.Vibrate();
    }
    public virtual void Main() {}
}
[Serializable]
public enum ColorCorrectionMode
{
    Simple = 0,
    Advanced = 1,
}
[Serializable]
public enum EdgeDetectMode
{
    Thin = 0,
    Thick = 1,
}
[Serializable]
public enum LensflareStyle
{
    Ghosting = 0,
    Hollywood = 1,
    Combined = 2,
}
[Serializable]
public enum SunShaftsResolution
{
    Low = 0,
    Normal = 1,
    High = 2,
}
[Serializable]
public enum TweakMode
{
    Simple = 0,
    Advanced = 1,
}

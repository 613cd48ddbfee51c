/*
 * When Clicked runs, fades the camera in, plays animationName on every listed object, then removes
 * this object.
 */
using UnityEngine;
[AddComponentMenu("Random Scripts/Play Animation On Clicked Then Die")]


public class PlayAnimationOnClickedThenDie : MonoBehaviour
{
  
    public GameObject[] objects;
    public string animationName;

    
    void Clicked()
    {
        foreach (GameObject obj in objects)
        {
            CameraFade.InstaFadeIn();
            obj.animation.Play(animationName);
            // Destroy takes effect at frame end, so the loop still reaches every entry.
            Destroy(gameObject);

        }
    }
}

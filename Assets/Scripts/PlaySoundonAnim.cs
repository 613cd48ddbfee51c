/*
 * On any collision, loads the configured clip and volume into the required AudioSource and plays
 * it from the start, so volume defaults to full (1).
 */
using System;
using UnityEngine;

[Serializable, RequireComponent(typeof(AudioSource))]
public class PlaySoundonAnim : MonoBehaviour
{
    public float audioVolume;
    public AudioClip collisionSoundEffect;
    public PlaySoundonAnim() { this.audioVolume = 1f; }
    public virtual void OnCollisionEnter()
    {
        this.audio.volume = this.audioVolume;
        this.audio.clip = this.collisionSoundEffect;
        this.audio.Play();
    }
    public virtual void Main() {}
}

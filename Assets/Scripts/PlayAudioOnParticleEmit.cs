using System;
using UnityEngine;

[Serializable]
public class PlayAudioOnParticleEmit : MonoBehaviour
{
    public virtual void Start() {}
    public virtual void Update()
    {
        // Plays while the attached particle system is alive, letting each play run out.
        if (this.gameObject.particleSystem != null && this.particleSystem.IsAlive() && !this.audio.isPlaying)
        {
            Debug.Log("PFX");
            this.audio.Play();
        }
    }
    public virtual void Main() {}
    public PlayAudioOnParticleEmit() {}
}

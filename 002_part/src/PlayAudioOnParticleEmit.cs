using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class PlayAudioOnParticleEmit : MonoBehaviour
{
    public virtual void Start() {}
    public virtual void Update()
    {
        // Runs every frame while a particle system is attached, so the sound restarts each frame
        // rather than once per emission.
        if (this.gameObject.particleSystem != null)
        {
            Debug.Log("PFX");
            this.audio.Play();
        }
    }
    public virtual void Main() {}
    public PlayAudioOnParticleEmit() {}
}

using UnityEngine;

/// <summary>
/// Allows for three volume styles besides a fixed base volume: Random, Varied and Linear
/// - Linear: Increments the Volume a custom amount up to the specified Linear Length
/// - Random: Gets a random value from within a given range
/// - Varied: Modifies the current Volume by some random amount (up or down) within a given range  
/// </summary>
public class VolumeController : AudioController {
    public AudioController.RandomAudioEffect m_volumeEffect;
	public float m_baseVolume;
    public Vector2 m_randomRange;
    public float m_variance;
    public float m_linearAmount;
    public int m_linearSteps;

    private float m_linearVolume = 0f;
    private float m_maxLinearVolume = 0f;

	// Use this for initialization
	void Start () {
        // Linear wraps when the offset reaches this value; amount 0.25 with 4 steps gives 1, so
        // offsets run 0, 0.25, 0.5, 0.75, then 0.
        this.m_maxLinearVolume = this.m_linearAmount * this.m_linearSteps;
	}

    /// <param name="audioSource">Reference to the AudioSource that is to be modified</param>
    public override void OnPlayAudio(AudioSource audioSource) {
        switch (this.m_volumeEffect) {
            case AudioController.RandomAudioEffect.None:
                audioSource.volume = this.m_baseVolume;
                break;

            case AudioController.RandomAudioEffect.RandomValue:
                // The float overload includes both ends.
                audioSource.volume = Random.Range(this.m_randomRange.x, this.m_randomRange.y);
                break;

            case AudioController.RandomAudioEffect.Varied:
                audioSource.volume = this.m_baseVolume + Random.Range(-this.m_variance, this.m_variance);
                break;

            case AudioController.RandomAudioEffect.Linear:
                // The current offset is applied before advancing, so the first play is at base
                // volume.
                audioSource.volume = this.m_baseVolume + this.m_linearVolume;
                this.m_linearVolume += this.m_linearAmount;
                // A zero product would make the float remainder NaN, so then it never wraps.
                if (this.m_maxLinearVolume != 0) this.m_linearVolume = this.m_linearVolume % this.m_maxLinearVolume;
                break;
        }
    } 
}

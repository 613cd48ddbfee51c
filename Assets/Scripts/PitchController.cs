/*
 * Sets pitch on each play: a fixed base, a random value in m_randomRange, the base plus or minus
 * m_variance, or the base plus an offset that grows by m_linearAmount per play. The wrap point for
 * the linear offset is fixed in Start from steps times amount, so later edits to those fields do
 * not move it.
 */
using UnityEngine;

public class PitchController : AudioController
{
	public AudioController.RandomAudioEffect m_pitchEffect;
	public float m_basePitch = 0.0f;
	public Vector2 m_randomRange;
	public float m_variance = 0.0f;
	public float m_linearAmount;
	public int m_linearSteps;
	
	private float m_linearPitch;
	private float m_maxLinearPitch;
	
	public void Start()
	{
		m_maxLinearPitch = m_linearSteps * m_linearAmount;
	}
	
	public override void OnPlayAudio(AudioSource audioSource)
	{
		switch(m_pitchEffect)
		{
		case AudioController.RandomAudioEffect.None:
			audioSource.pitch = m_basePitch;
			break;
		case AudioController.RandomAudioEffect.RandomValue:
			// x is the lower bound of the range and y the upper.
			audioSource.pitch = UnityEngine.Random.Range(m_randomRange.x, m_randomRange.y);
			break;
		case AudioController.RandomAudioEffect.Varied:
			audioSource.pitch = m_basePitch +  UnityEngine.Random.Range(-m_variance, m_variance);
			break;
		case AudioController.RandomAudioEffect.Linear:
			audioSource.pitch = m_basePitch + m_linearPitch;
			m_linearPitch += m_linearAmount;
			// Wraps the offset: amount 0.25, steps 4 gives 0, 0.25, 0.5, 0.75, then 0 again; with no
			// steps it never wraps.
			if(m_maxLinearPitch != 0) m_linearPitch %= m_maxLinearPitch;
			break;
		}
	}
}

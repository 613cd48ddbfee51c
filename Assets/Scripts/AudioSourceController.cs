/*
 * Plays a sound on the AudioSource handed out by its SourceController. Each attached
 * AudioController adjusts the source, then volume is scaled by the category and master modifiers
 * that AudioManager pushes. The unscaled volume is kept in m_baseVolume so later modifier changes
 * and StopAudio can rescale or restore it. Start registers with AudioManager.instance, so the
 * manager must already exist.
 */
using UnityEngine;

[RequireComponent (typeof(SourceController))]
public class AudioSourceController : MonoBehaviour
{
	// hide
	[HideInInspector]
	public float m_masterVolumeModifier;
	[HideInInspector]
	public float m_volumeModifier;

	public AudioManager.SoundType m_type;
	public SourceController m_sourceController;
	public AudioController[] m_audioControllers;
	public bool m_loop;
	public bool m_playOnAwake;

	private AudioSource m_audioSource;
	/// <summary>
	/// Volume after the AudioControllers have run but before the modifiers are applied; scaling and
	/// restoring both start from this value.
	/// </summary>
	private float m_baseVolume;

	void Start()
	{
		AudioManager.instance.RegisterController(this);

		SourceController sourceRef = gameObject.GetComponent<SourceController>();

		if(sourceRef)
		{
			m_sourceController = sourceRef;
		}

		if(m_playOnAwake)
		{
			PlayAudio();
		}
	}

	void Update()
	{
		// Music with m_loop replays once its source stops, picking a source and rerunning every
		// effect each time; StopAudio clears m_audioSource to end this.
		if(m_type == AudioManager.SoundType.Music)
		{
			if(m_loop && m_audioSource)
			{
				if(!m_audioSource.isPlaying)
				{
					PlayAudio();
				}
			}
		}
	}
	
	public void PlayAudio()
	{
		AudioSource source = m_sourceController.GetAudioSource();
		// A source played again still carries the last modifiers; its base volume goes back first.
		if(source == m_audioSource)
		{
			source.volume = m_baseVolume;
		}
		m_audioSource = source;

        Debug.Log(m_audioSource.name);

		foreach(AudioController controller in m_audioControllers)
		{
			controller.OnPlayAudio(m_audioSource);
		}

		// Example: if the effects leave volume at 0.8, a music modifier of 0.5 and a master of 1
		// give a played volume of 0.4, while 0.8 is kept as the base.
		m_baseVolume = m_audioSource.volume;
		m_audioSource.volume *= m_volumeModifier * m_masterVolumeModifier;
		m_audioSource.Play();
	}

	public void StopAudio()
	{
		if(m_audioSource)
		{
			m_audioSource.Stop ();
			m_audioSource.volume = m_baseVolume;
		}
		m_audioSource = null;
	}

	public void SetMasterVolumeModifier(float masterVolume)
	{
		m_masterVolumeModifier = masterVolume;
		UpdateVolume();
	}

	public void SetVolumeModifier(float volume)
	{
		m_volumeModifier = volume;
		UpdateVolume();
	}

	/// <summary>
	/// Recomputes from the base rather than the current volume, so repeated slider moves do not
	/// compound; with no active source it does nothing.
	/// </summary>
	public void UpdateVolume()
	{
		if(m_audioSource)
		{
			m_audioSource.volume = m_baseVolume * m_masterVolumeModifier * m_volumeModifier;
		}
	}
}

/*
 * Sets the clip on each play: one fixed clip, a random clip from the pool, or the pool in order.
 */
using System;
using UnityEngine;

public class ClipController : AudioController
{
	public ClipController.ClipType m_clipType;
	
	public AudioClip m_audioClip;
	public AudioClip[] m_clipArray;
	
	public enum ClipType
	{
		Static,
		RandomFromPool,
		Sequence
	}
	
	private int m_sequenceIndex;
	
	public override void OnPlayAudio(AudioSource audioSource)
	{
		switch(m_clipType)
		{
		case ClipType.Static:
			audioSource.clip = m_audioClip;
			break;
		case ClipType.RandomFromPool:
			audioSource.clip = m_clipArray[UnityEngine.Random.Range (0, m_clipArray.Length)];
			break;
		case ClipType.Sequence:
			audioSource.clip = m_clipArray[m_sequenceIndex];
				m_sequenceIndex++;
			// Wraps the index: with three clips, plays go 0, 1, 2, 0.
			m_sequenceIndex = m_sequenceIndex % m_clipArray.Length;
			break;
		}
	}
}

/*
 * Base class for audio effects; subclasses override OnPlayAudio to change a source before each
 * play.
 */
using System;
using UnityEngine;

public class AudioController : MonoBehaviour
{
	[Serializable]
	public enum RandomAudioEffect
	{
		None,
		RandomValue,
		Varied,
		Linear
	}

	[Serializable]
	public enum SourceType
	{
		StaticSource,
		Bank,
		Spawn
	}

	public virtual void OnStart(){}
	public virtual void OnPlayAudio(AudioSource audioSource){}
}

/*
 * Plays this object's AudioSource whenever Clicked is called on it.
 */
using UnityEngine;

public class PlaySoundOnClicked : MonoBehaviour
{
	private void Clicked()
	{
		this.audio.Play();
	}
}

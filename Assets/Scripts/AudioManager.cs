/*
 * Keeps master, SFX and music volume in one globally reachable instance, persists each value in
 * PlayerPrefs, and pushes changes to registered AudioSourceController objects. Awake sets the
 * instance and either loads saved values or seeds defaults; controllers then call
 * RegisterController, which files them by SoundType. Setting a volume property stores the value,
 * rescales the matching controllers and saves that value at once. The instance must be assigned
 * before any controller's Start runs.
 */
using UnityEngine;
using System.Collections.Generic;

public class AudioManager : MonoBehaviour
{
	/// <summary>
	/// Assigned in Awake; if several managers exist, the last one to wake is the one every caller
	/// uses.
	/// </summary>
	public static AudioManager instance;

	private float m_masterVolume = 1.0f;
	private float m_sfxVolume = 0.5f;
	private float m_musicVolume = 0.5f;

	private List<AudioSourceController> m_SFXControllers = new List<AudioSourceController>();
	private List<AudioSourceController> m_MusicControllers = new List<AudioSourceController>();

	[System.Serializable]
	public enum SoundType
	{
		SFX,
		Music
	}

	public float MASTER_VOLUME
	{
		get
		{
			return m_masterVolume;
		}
		set
		{
			m_masterVolume = value;
			// The update runs through the static instance rather than this object; with a single
			// manager they are the same object.
			instance.UpdateControllers();
			SaveMasterVolume();
		}
	}

	public float SFX_VOLUME
	{
		get
		{
			return m_sfxVolume;
		}
		set
		{
			m_sfxVolume = value;
			instance.UpdateSFXControllers();
			SaveSFXVolume();
		}
	}

	public float MUSIC_VOLUME
	{
		get
		{
			return m_musicVolume;
		}
		set
		{
			m_musicVolume = value;
			instance.UpdateMusicControllers();
			SaveMusicVolume();
		}
	}
	

	private string MASTER_SAVE_STRING = "Master_Volume";
	private string SFX_SAVE_STRING = "SFX_Volume";
	private string MUSIC_SAVE_STRING = "Music_Volume";
	private string FIRST_TIME_STRING = "First_Time";

	void Awake()
	{
		instance = this;

		// GetInt returns 0 for a missing key, so on the first run the marker is absent and the
		// else branch seeds defaults.
		if(PlayerPrefs.GetInt(FIRST_TIME_STRING) == 99)
		{
			m_masterVolume = LoadMasterVolume();
			m_sfxVolume = LoadSFXVolume();
			m_musicVolume = LoadMusicVolume();
		}
		else
		{
			// On the first run all three volumes start at full, the marker 99 is written, and
			// SaveAll then stores the values so later loads find real keys.
			m_masterVolume = m_sfxVolume = m_musicVolume = 1.0f;
			PlayerPrefs.SetInt(FIRST_TIME_STRING, 99);
			SaveAll();
		}
	}

	private void UpdateControllers()
	{
		// The master value reaches both lists, while the SFX and music values reach only their own
		// list.
		foreach(AudioSourceController controller in m_SFXControllers)
		{
			controller.SetMasterVolumeModifier(MASTER_VOLUME);
		}

		foreach(AudioSourceController controller in m_MusicControllers)
		{
			controller.SetMasterVolumeModifier(MASTER_VOLUME);
		}
	}

	private void UpdateSFXControllers()
	{
		foreach(AudioSourceController controller in m_SFXControllers)
		{
			controller.SetVolumeModifier(SFX_VOLUME);
		}
	}

	private void UpdateMusicControllers()
	{
		foreach(AudioSourceController controller in m_MusicControllers)
		{
			controller.SetVolumeModifier(MUSIC_VOLUME);
		}
	}

	/// <summary>
	/// Pushes the current master and category modifiers at once, so a controller that registers
	/// late starts in step. Any type other than SFX lands in the music list, and registering the
	/// same controller twice adds a duplicate entry.
	/// </summary>
	public void RegisterController(AudioSourceController controller)
	{
		controller.SetMasterVolumeModifier(MASTER_VOLUME);

		if(controller.m_type == AudioManager.SoundType.SFX)
		{
			m_SFXControllers.Add(controller);
			controller.SetVolumeModifier(SFX_VOLUME);
		}
		else // Music controller
		{
			m_MusicControllers.Add (controller);
			controller.SetVolumeModifier(MUSIC_VOLUME);
		}
	}

	public void SaveMasterVolume()
	{
		PlayerPrefs.SetFloat(MASTER_SAVE_STRING, MASTER_VOLUME);
	}
	
	/// <summary>
	/// GetFloat returns 0 for a missing key; Awake loads only after the first-run branch has saved
	/// all three values.
	/// </summary>
	public float LoadMasterVolume()
	{
		return PlayerPrefs.GetFloat(MASTER_SAVE_STRING);
	}
	
	public void SaveSFXVolume()
	{
		PlayerPrefs.SetFloat(SFX_SAVE_STRING, SFX_VOLUME);
	}
	
	public float LoadSFXVolume()
	{
		return PlayerPrefs.GetFloat(SFX_SAVE_STRING);
	}
	
	public void SaveMusicVolume()
	{
		PlayerPrefs.SetFloat(MUSIC_SAVE_STRING, MUSIC_VOLUME);
	}
	
	public float LoadMusicVolume()
	{
		return PlayerPrefs.GetFloat(MUSIC_SAVE_STRING);
	}

	public void SaveAll()
	{
		SaveMasterVolume();
		SaveSFXVolume();
		SaveMusicVolume();
	}
}

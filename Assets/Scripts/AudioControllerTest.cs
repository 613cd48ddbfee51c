/*
 * Draws an immediate-mode demo panel. Three sliders read and write the AudioManager volume
 * properties. Buttons call PlayAudio on the assigned AudioSourceController fields, and Stop Music
 * calls StopAudio instead. OnGUI can run several times per frame, and every Begin call must meet
 * its matching End in the same pass or the layout fails.
 */
using UnityEngine;

public class AudioControllerTest : MonoBehaviour
{
	/// <summary>
	/// Each field is assigned in the Inspector and drives one button; a button whose field is left
	/// empty throws a null reference when clicked.
	/// </summary>
	public AudioSourceController m_volumeNormal;
	public AudioSourceController m_volumeRandom;
	public AudioSourceController m_volumeVaried;
	public AudioSourceController m_volumeLinear;
	public AudioSourceController m_pitchNormal;
	public AudioSourceController m_pitchRandom;
	public AudioSourceController m_pitchVaried;
	public AudioSourceController m_pitchLinear;
	public AudioSourceController m_clipStatic;
	public AudioSourceController m_clipRandom;
	public AudioSourceController m_clipSequence;
	public AudioSourceController m_music;
	
	public GUISkin skin;
	
	private Rect m_screenArea;
	
	void Start()
	{
		// The area is fixed once from the screen size, with a 10-pixel margin on each side: on
		// 1920x1080 it is 10,10,1900,1060, and later resizes are not picked up.
		m_screenArea = new Rect (10, 10, Screen.width - 20, Screen.height - 20);
	}
	
	void OnGUI()
	{
		// The skin is set on every pass because GUI.skin only affects controls drawn after it is
		// set.
		GUI.skin = skin;
		
		GUILayout.BeginArea(m_screenArea, GUIContent.none, "Box");

		GUILayout.BeginVertical();
		
		GUILayout.BeginVertical("Box");
		GUILayout.Label(new GUIContent("The Audio Manager controls volume settings for all types of audio. The Audio Manager also saves when values change and loads on start"));
		
		// master volume slider
		GUILayout.BeginHorizontal();
		GUILayout.Label(new GUIContent("Master Volume: "), GUILayout.Width(125));
		// The slider's value is written back on every OnGUI pass, even when it has not changed, so
		// the setter's controller update and PlayerPrefs save also run on each pass.
		AudioManager.instance.MASTER_VOLUME = GUILayout.HorizontalSlider(
			AudioManager.instance.MASTER_VOLUME, 0.00f, 1.0f, GUILayout.ExpandWidth(true));
		// Subtracting the remainder of 0.01 drops the digits past hundredths before scaling: 0.537
		// leaves 0.53, which is shown as 53%.
		GUILayout.Label(new GUIContent((int)((AudioManager.instance.MASTER_VOLUME - (AudioManager.instance.MASTER_VOLUME % 0.01f)) * 100.0) + "%"), GUILayout.Width(50));
		GUILayout.EndHorizontal();
		
		// music and sfx volume sliders
		GUILayout.BeginHorizontal();
		GUILayout.Label(new GUIContent("Music Volume: "), GUILayout.Width(125));
		AudioManager.instance.MUSIC_VOLUME = GUILayout.HorizontalSlider(
			AudioManager.instance.MUSIC_VOLUME, 0.00f, 1.0f, GUILayout.ExpandWidth(true));
		GUILayout.Label(new GUIContent((int)((AudioManager.instance.MUSIC_VOLUME - (AudioManager.instance.MUSIC_VOLUME % 0.01f)) * 100.0) + "%"), GUILayout.Width(50));
		
		GUILayout.Label(new GUIContent("SFX Volume: "), GUILayout.Width(125));
		// The music and SFX sliders share one horizontal row; each writes its own category volume,
		// which reaches only controllers of that type.
		AudioManager.instance.SFX_VOLUME = GUILayout.HorizontalSlider(
			AudioManager.instance.SFX_VOLUME, 0.00f, 1.0f, GUILayout.ExpandWidth(true));
		GUILayout.Label(new GUIContent((int)((AudioManager.instance.SFX_VOLUME - (AudioManager.instance.SFX_VOLUME % 0.01f)) * 100.0) + "%"), GUILayout.Width(50));
		GUILayout.EndHorizontal();
		GUILayout.EndVertical();
		
		GUILayout.BeginVertical("Box");
		GUILayout.Label(new GUIContent("All buttons to follow, except Stop Music, call one function, PlayAudio(), on an Audio Source Controller for their effect"));
		GUILayout.BeginHorizontal();
		
		GUILayout.BeginVertical("Box", GUILayout.ExpandHeight(true));
		GUILayout.Label(new GUIContent("Volume Examples:"));
		// GUILayout.Button returns true only on the pass that handles the click, so each click
		// calls PlayAudio once.
		if(GUILayout.Button(new GUIContent("Static Volume"), GUILayout.ExpandHeight(true)))
		{
			m_volumeNormal.PlayAudio();
		}
		if(GUILayout.Button(new GUIContent("Random Volume"), GUILayout.ExpandHeight(true)))
		{
			m_volumeRandom.PlayAudio();
		}
		
		if(GUILayout.Button(new GUIContent("Varied Volume"), GUILayout.ExpandHeight(true)))
		{
			m_volumeVaried.PlayAudio();
		}
		
		if(GUILayout.Button(new GUIContent("Linear Volume"), GUILayout.ExpandHeight(true)))
		{
			m_volumeLinear.PlayAudio();
		}
		GUILayout.EndVertical();
		
		GUILayout.BeginVertical("Box", GUILayout.ExpandHeight(true));
		GUILayout.Label(new GUIContent("Pitch Examples:"));
		if(GUILayout.Button(new GUIContent("Static Pitch"), GUILayout.ExpandHeight(true)))
		{
			m_pitchNormal.PlayAudio();
		}
		
		if(GUILayout.Button(new GUIContent("Random Pitch"), GUILayout.ExpandHeight(true)))
		{
			m_pitchRandom.PlayAudio();
		}
		
		if(GUILayout.Button(new GUIContent("Varied Pitch"), GUILayout.ExpandHeight(true)))
		{
			m_pitchVaried.PlayAudio();
		}
		
		if(GUILayout.Button(new GUIContent("Linear Pitch"), GUILayout.ExpandHeight(true)))
		{
			m_pitchLinear.PlayAudio();
		}
		GUILayout.EndVertical();
		
		GUILayout.BeginVertical("Box", GUILayout.ExpandHeight(true));
		GUILayout.Label(new GUIContent("Audio Clip Examples:"));
		if(GUILayout.Button(new GUIContent("Static Clip"), GUILayout.ExpandHeight(true)))
		{
			m_clipStatic.PlayAudio();
		}
		
		if(GUILayout.Button(new GUIContent("Random Clip"), GUILayout.ExpandHeight(true)))
		{
			m_clipRandom.PlayAudio();
		}
		
		if(GUILayout.Button(new GUIContent("Sequenced Clips"), GUILayout.ExpandHeight(true)))
		{
			m_clipSequence.PlayAudio();
		}
		GUILayout.EndVertical();
		
		GUILayout.BeginVertical("Box", GUILayout.ExpandHeight(true));
		GUILayout.Label(new GUIContent("Music Controls: "));
		if(GUILayout.Button(new GUIContent("Play Music"), GUILayout.ExpandHeight(true)))
		{
			m_music.PlayAudio();
		}
		
		// StopAudio stops the current source and restores its unscaled volume; for music it also
		// ends the replay loop in Update.
		if(GUILayout.Button(new GUIContent("Stop Music"), GUILayout.ExpandHeight(true)))
		{
			m_music.StopAudio();
		}
		GUILayout.EndVertical();
		GUILayout.EndHorizontal();

		GUILayout.EndVertical();

		GUILayout.EndVertical();

		GUILayout.EndArea();
	}
}

/*
 * Exercises the audio components on the stub engine: each test sets up its objects, advances
 * frames or simulated seconds through Engine, presses GUI buttons and sliders by label with
 * Engine.Click and Engine.Slide, and asserts on AudioSource volume, pitch, clip and play state or
 * on PlayerPrefs. Controller and Source build an AudioSourceController on its own GameObject with
 * chosen effect components and read back the AudioSource it plays through. Scenes loaded with
 * Application.LoadLevel check what is kept or reloaded across a level change.
 */
using UnityEngine;
using Xunit;

public class AudioTests
{
	/// <summary>
	/// The clip holds seconds × 1000 samples on one channel at 1000 per second, so its length is
	/// the given seconds: Clip("c", 0.5f) makes 500 samples, half a second.
	/// </summary>
	static AudioClip Clip(string name, float seconds = 1) { return AudioClip.Create(name, (int)(seconds * 1000), 1, 1000, false); }

	/// <summary>An AudioSourceController on its own source, with the given effects.</summary>
	static AudioSourceController Controller(AudioManager.SoundType type, params System.Type[] effects)
	{
		GameObject go = H.Go();
		AudioSourceController c = go.AddComponent<AudioSourceController>();
		c.m_type = type;
		(go.GetComponent<SourceController>().m_audioSource = go.AddComponent<AudioSource>()).clip = Clip("sound");
		// Each effect type is added as a component and cast to AudioController, so a type that is
		// not one throws InvalidCastException.
		c.m_audioControllers = System.Array.ConvertAll(effects, t => (AudioController)go.AddComponent(t));
		return c;
	}

	static AudioSource Source(AudioSourceController c) { return c.GetComponent<SourceController>().GetAudioSource(); }

	[Fact]
	public void The_audio_panel_sliders_set_the_volumes_and_its_buttons_play_their_controllers()
	{
		AudioControllerTest panel = null;
		AudioSourceController awake = null;
		H.Scene(() =>
		{
			H.Add<AudioManager>();
			(awake = Controller(AudioManager.SoundType.SFX)).m_playOnAwake = true;
			panel = H.Add<AudioControllerTest>();
			panel.m_volumeNormal = Controller(AudioManager.SoundType.SFX, typeof(VolumeController));
			panel.m_volumeNormal.GetComponent<VolumeController>().m_baseVolume = 0.8f;
			panel.m_music = Controller(AudioManager.SoundType.Music);
			panel.m_music.m_loop = true;
		});
		Engine.Frame();
		Assert.True(Source(awake).isPlaying);
		Assert.Contains("Button: Linear Pitch", Engine.GuiLines);
		Engine.Slide("Music Volume: ", 0.5f);
		Engine.Click("Static Volume");
		Engine.Click("Play Music");
		Engine.Frame();
		// Static Volume plays at its base 0.8 with master still 1, and the music at the slider's
		// 0.5, shown as 50%.
		Assert.Equal(0.8f, Source(panel.m_volumeNormal).volume, 4);
		Assert.Equal(0.5f, Source(panel.m_music).volume, 4);
		Assert.Contains("Label: 50%", Engine.GuiLines);
		Engine.Slide("Master Volume: ", 0.5f);
		Engine.Frame();
		// Halving the master scales every playing source, 0.8 × 0.5 = 0.4 and 0.5 × 0.5 = 0.25,
		// and the master value is saved to PlayerPrefs.
		Assert.Equal(0.4f, Source(panel.m_volumeNormal).volume, 4);
		Assert.Equal(0.25f, Source(panel.m_music).volume, 4);
		Assert.Equal(0.5f, PlayerPrefs.GetFloat("Master_Volume"));
		Engine.Run(1.5f);
		Assert.True(Source(panel.m_music).isPlaying);
		Assert.Equal(0.25f, Source(panel.m_music).volume, 4);
		Engine.Click("Stop Music");
		Engine.Run(1.5f);
		Assert.False(Source(panel.m_music).isPlaying);
		Engine.Click("Play Music");
		Engine.Frame();
		Engine.Frame();
		// After a stop and a fresh start the music is again at the 0.25 product.
		Assert.Equal(0.25f, Source(panel.m_music).volume, 4);
	}

	[Fact]
	public void The_first_run_saves_full_volumes_and_a_later_run_loads_the_saved_ones()
	{
		H.Scene(() => H.Add<AudioManager>());
		Assert.Equal(1f, PlayerPrefs.GetFloat("SFX_Volume"));
		Assert.Equal(99, PlayerPrefs.GetInt("First_Time"));
		PlayerPrefs.SetFloat("Music_Volume", 0.3f);
		AudioSourceController sfx = null, music = null;
		Engine.RegisterScene("Again", () => { H.Add<AudioManager>(); sfx = Controller(AudioManager.SoundType.SFX); music = Controller(AudioManager.SoundType.Music); });
		Application.LoadLevel("Again");
		Engine.Frame();
		Assert.Equal(0.3f, AudioManager.instance.MUSIC_VOLUME);
		Engine.Frame();
		// A type's volume reaches only controllers of that type: SFX 0.5 lands on sfx while music
		// keeps its loaded 0.3, and the master value reaches both.
		AudioManager.instance.SFX_VOLUME = 0.5f;
		Assert.Equal(0.5f, sfx.m_volumeModifier);
		Assert.Equal(0.3f, music.m_volumeModifier);
		AudioManager.instance.MASTER_VOLUME = 0.2f;
		Assert.Equal(0.2f, sfx.m_masterVolumeModifier);
		Assert.Equal(0.2f, music.m_masterVolumeModifier);
	}

	[Fact]
	public void Volume_pitch_and_clip_effects_follow_their_modes()
	{
		AudioSourceController volume = null, pitch = null, clips = null;
		H.Scene(() =>
		{
			H.Add<AudioManager>();
			volume = Controller(AudioManager.SoundType.SFX, typeof(VolumeController));
			pitch = Controller(AudioManager.SoundType.SFX, typeof(PitchController));
			clips = Controller(AudioManager.SoundType.SFX, typeof(ClipController));
			VolumeController v = volume.GetComponent<VolumeController>();
			v.m_volumeEffect = AudioController.RandomAudioEffect.Linear;
			v.m_baseVolume = 0.2f; v.m_linearAmount = 0.25f; v.m_linearSteps = 3;
			PitchController p = pitch.GetComponent<PitchController>();
			p.m_pitchEffect = AudioController.RandomAudioEffect.Linear;
			p.m_basePitch = 1; p.m_linearAmount = 0.5f; p.m_linearSteps = 2;
			p.m_randomRange = new Vector2(2, 3); p.m_variance = 0.1f;
			ClipController c = clips.GetComponent<ClipController>();
			c.m_clipType = ClipController.ClipType.Sequence;
			c.m_clipArray = new[] { Clip("a"), Clip("b"), Clip("c") };
			c.m_audioClip = Clip("fixed");
		});
		Engine.Frame();
		float[] volumes = new float[5], pitches = new float[4];
		string clipOrder = "";
		for (int i = 0; i < 5; i++) { volume.PlayAudio(); volumes[i] = Source(volume).volume; }
		for (int i = 0; i < 4; i++) { pitch.PlayAudio(); pitches[i] = Source(pitch).pitch; clips.PlayAudio(); clipOrder += Source(clips).clip.name; }
		// Linear volume steps up from the base, 0.2, 0.45, 0.7 for three steps of 0.25, then wraps
		// to 0.2; pitch runs 1, 1.5 over two steps of 0.5; the sequence goes a, b, c and wraps to
		// a.
		Assert.Equal(new[] { 0.2f, 0.45f, 0.7f, 0.2f, 0.45f }, volumes);
		Assert.Equal(new[] { 1f, 1.5f, 1f, 1.5f }, pitches);
		Assert.Equal("abca", clipOrder);
		PitchController pc = pitch.GetComponent<PitchController>();
		// RandomValue draws from m_randomRange (2 to 3), Varied stays within 0.1 of the base pitch
		// 1, and None gives the base itself.
		pc.m_pitchEffect = AudioController.RandomAudioEffect.RandomValue;
		pitch.PlayAudio();
		Assert.InRange(Source(pitch).pitch, 2f, 3f);
		pc.m_pitchEffect = AudioController.RandomAudioEffect.Varied;
		pitch.PlayAudio();
		Assert.InRange(Source(pitch).pitch, 0.9f, 1.1f);
		pc.m_pitchEffect = AudioController.RandomAudioEffect.None;
		pitch.PlayAudio();
		Assert.Equal(1f, Source(pitch).pitch);
		VolumeController vc = volume.GetComponent<VolumeController>();
		// Varied volume stays within 0.1 of the base 0.2.
		vc.m_volumeEffect = AudioController.RandomAudioEffect.Varied;
		vc.m_variance = 0.1f;
		volume.PlayAudio();
		Assert.InRange(Source(volume).volume, 0.1f, 0.3f);
		ClipController cc = clips.GetComponent<ClipController>();
		// Static plays m_audioClip instead of the array; RandomFromPool picks any clip of the
		// array.
		cc.m_clipType = ClipController.ClipType.Static;
		clips.PlayAudio();
		Assert.Equal("fixed", Source(clips).clip.name);
		cc.m_clipType = ClipController.ClipType.RandomFromPool;
		clips.PlayAudio();
		Assert.Contains(Source(clips).clip.name, new[] { "a", "b", "c" });
	}

	[Fact]
	public void A_bank_hands_out_a_free_source_and_spawned_sources_go_once_played()
	{
		SourceController bank = null, spawn = null;
		H.Scene(() =>
		{
			(bank = H.Add<SourceController>()).m_audioSourceType = AudioController.SourceType.Bank;
			(spawn = H.Add<SourceController>()).m_audioSourceType = AudioController.SourceType.Spawn;
		});
		// While the first source plays the bank hands out another; once both play, the request
		// gives the bank's m_audioSource.
		AudioSource first = bank.GetAudioSource();
		first.clip = Clip("a");
		first.Play();
		AudioSource second = bank.GetAudioSource();
		Assert.NotSame(first, second);
		second.clip = Clip("b");
		second.Play();
		Assert.Same(bank.m_audioSource, bank.GetAudioSource());
		AudioSource spawned = spawn.GetAudioSource();
		spawned.clip = Clip("c", 0.5f);
		spawned.Play();
		AudioSource idle = spawn.GetAudioSource();
		Engine.Run(1);
		// The half-second spawned source is gone a second after playing, checked with == as
		// destroyed Unity objects are, while the unplayed one is kept.
		Assert.True(spawned == null);
		Assert.True(idle != null);
	}

	[Fact]
	public void The_music_manager_ducks_fades_and_lasts_across_loads()
	{
		H.Scene(() => { H.Add<DuckMusic>(); H.Add<StartAudioLoop>(); H.Add<MusicInit>(); });
		Engine.Frame();
		AudioSource music = MusicManagerSingleton.Instance.audio;
		Assert.Equal("ProtonOST_PlayListManager(Clone)", MusicInit.MusicInstance.name);
		Assert.NotNull(GameObject.Find("ProtonOST(Clone)"));
		Assert.True(music.loop);
		// The music stays held at 0.1 through the first 1.4 s and is back at full volume by 2.1 s.
		Engine.Run(0.5f);
		Assert.Equal(0.1f, music.volume, 2);
		Engine.Run(0.9f);
		Assert.Equal(0.1f, music.volume, 2);
		Engine.Run(0.7f);
		Assert.Equal(1f, music.volume, 2);
		Engine.RegisterScene("Quiet", () => { H.Add<FadeMusicOut>(); H.Add<StopAudioLoop>(); H.Add<StopMusicManagerOnClicked>("Stop"); H.Add<MusicInit>("ProtonOST"); });
		Application.LoadLevel("Quiet");
		// After the load the same source, found under $MusicManager, loses its loop and fades to
		// about 0.5 at 1.5 s and 0 by 3.1 s.
		Engine.Run(1.5f);
		Assert.Equal("ProtonOST", MusicInit.MusicInstance.name);
		Assert.False(music.loop);
		Assert.Equal(0.5f, music.volume, 1);
		Engine.Run(1.6f);
		Assert.Equal(0f, music.volume);
		Assert.Same(music, GameObject.Find("$MusicManager").audio);
		music.clip = Clip("song", 60);
		music.Play();
		GameObject.FindWithTag("Stop").SendMessage("Clicked");
		Assert.False(music.isPlaying);
		Engine.RegisterScene("Loud", () => H.Add<FadeMusicIn>());
		Application.LoadLevel("Loud");
		Engine.Run(5.1f);
		Assert.Equal(1f, music.volume);
		Engine.RegisterScene("End", () => H.Add<DestroyMusicManager>());
		Application.LoadLevel("End");
		H.Frames(2);
		Assert.Null(GameObject.Find("$MusicManager"));
	}

	[Fact]
	public void The_sequencer_loops_back_to_its_loop_block_and_a_child_resyncs_to_its_parent_after_a_load()
	{
		MusicSequencer sequencer = null;
		GameObject parent = null, child = null;
		H.Scene(() =>
		{
			(sequencer = H.Go().AddComponent<AudioSource>().gameObject.AddComponent<MusicSequencer>()).blockList = new[] { Clip("intro"), Clip("verse"), Clip("chorus") };
			sequencer.pitchList = new[] { 1f, 1.5f, 2f };
			sequencer.loopBlock = 1;
			(parent = H.Go()).AddComponent<AudioSource>().clip = Clip("song", 100);
			parent.AddComponent<MakeObjectPersistent>();
			(child = H.Go()).AddComponent<AudioSource>().clip = Clip("song", 100);
			child.AddComponent<ResyncAudioToParentOnLoad>();
			child.transform.parent = parent.transform;
		});
		string order = "";
		// Each pass lets the sequencer choose on a frame, then runs one second, the length of
		// every clip: after chorus it returns to verse at block 1, and the pitch follows
		// pitchList, 2 for chorus.
		for (int i = 0; i < 5; i++) { Engine.Frame(); order += sequencer.audio.clip.name + " "; Engine.Run(1); }
		Assert.Equal("intro verse chorus verse chorus ", order);
		Assert.Equal(2f, MusicSequencer.currentPitch);
		parent.audio.Play();
		Engine.Run(2);
		Application.LoadLevel("Other");
		Engine.Frame();
		// The child, under the persistent parent, plays after the load at the parent's time within
		// 0.1 s.
		Assert.True(child.audio.isPlaying);
		Assert.Equal(parent.audio.time, child.audio.time, 1);
		child.audio.Stop();
		Engine.Run(300.5f, 0.5f);
		// Though stopped by hand, the child is playing again 300.5 simulated seconds later.
		Assert.True(child.audio.isPlaying);
	}
}

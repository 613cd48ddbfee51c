/*
 * Tests XMLParser playing a Renoise song document and raising OnRenoiseNotePlaying for each note,
 * several audio-driven helpers, and the Lightning bolt builder with its demo and zap components.
 * The Parser helper builds a scene holding the parser and subscribes a handler that records each
 * note with Time.time to two decimals into the notes field. It then calls LoadData, so every note
 * list compared here comes from that handler. The Bolt helper builds a scene with a Lightning
 * component between Start at the origin and End at (10,0,0), and stores it in the bolt field for
 * the test body.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class SongAndLightningTests
{
	const string Song = @"<RenoiseSong>
  <GlobalSongData><BeatsPerMin>120</BeatsPerMin><LinesPerBeat>4</LinesPerBeat><TicksPerLine>12</TicksPerLine><SignatureDenominator>4</SignatureDenominator></GlobalSongData>
  <PatternPool><Patterns><Pattern><NumberOfLines>4</NumberOfLines><Tracks><PatternTrack><Lines>
    <Line index=""0""><NoteColumns><NoteColumn><Note>C-4</Note></NoteColumn></NoteColumns></Line>
    <Line index=""2""><NoteColumns><NoteColumn><Note>E-4</Note></NoteColumn></NoteColumns><EffectColumns><EffectColumn><Value>08</Value><Number>ZL</Number></EffectColumn></EffectColumns></Line>
  </Lines></PatternTrack></Tracks></Pattern></Patterns></PatternPool>
</RenoiseSong>";

	/// <summary>
	/// xUnit creates a new class instance per test, so each test starts with an empty list; the
	/// bad-document loop relies on no notes being added in any pass.
	/// </summary>
	List<string> notes = new List<string>();

	XMLParser Parser(string xml)
	{
		XMLParser parser = null;
		H.Scene(() => (parser = H.Add<XMLParser>()).audioFileXml = new TextAsset(xml));
		parser.OnRenoiseNotePlaying += note => notes.Add(note + "@" + Time.time.ToString("0.00"));
		parser.LoadData();
		return parser;
	}

	[Fact]
	public void A_song_raises_its_notes_at_their_lines_times_once_or_looping()
	{
		XMLParser parser = Parser(Song);
		parser.Play(false);
		Engine.Run(1, 1 / 64f);
		Assert.Equal(new[] { "C-4@0.00", "E-4@0.27" }, notes);
		notes.Clear();
		// Looping starts at 1.00 and notes arrive at 1.00, 1.25, 1.44 and 1.69; after Stop at
		// 1.75, nothing more is added in the following second.
		parser.Play(true);
		Engine.Run(0.75f, 1 / 64f);
		parser.Stop();
		Engine.Run(1, 1 / 64f);
		Assert.Equal(new[] { "C-4@1.00", "E-4@1.25", "C-4@1.44", "E-4@1.69" }, notes);
	}

	[Fact]
	public void A_document_without_song_data_or_patterns_is_reported_and_plays_nothing()
	{
		foreach (string bad in new[] { "<RenoiseSong><Patterns/></RenoiseSong>", "<RenoiseSong><GlobalSongData/></RenoiseSong>" })
		{
			XMLParser parser = Parser(bad);
			parser.Play(true);
			Engine.Run(1);
			Assert.Empty(notes);
			Assert.Contains("Error: Data is not loaded yet.  Load data first", Engine.Logs);
		}
		// The missing-patterns error comes from the document with only GlobalSongData, and the
		// song-data error is checked by loading the Patterns-only document again.
		Assert.Contains("Error: Patterns in XML doc are missing.", Engine.Logs);
		Parser("<RenoiseSong><Patterns/></RenoiseSong>");
		Assert.Contains("Error: Cannot find song data. Make sure the XML is a renoise output XML file.", Engine.Logs);
	}

	[Fact]
	public void Sounds_and_sizes_follow_the_hits_the_particles_and_the_spectrum()
	{
		GameObject pulse = null, bumper = null, emitter = null, quiet = null, vis = null;
		AudioClip thud = AudioClip.Create("thud", 1000, 1, 1000, false);
		H.Scene(() =>
		{
			ChangeSizeToAudio size = (pulse = H.Go()).AddComponent<ChangeSizeToAudio>();
			size.freq = 2;
			size.scaleAmount = 2;
			PlaySoundonAnim sound = (bumper = H.Box("Bumper", 0, 0, 0)).AddComponent<PlaySoundonAnim>();
			sound.collisionSoundEffect = thud;
			sound.audioVolume = 0.6f;
			(emitter = H.Go()).AddComponent<AudioSource>().clip = thud;
			emitter.AddComponent<ParticleSystem>();
			emitter.AddComponent<PlayAudioOnParticleEmit>();
			(quiet = H.Go()).AddComponent<AudioSource>().clip = thud;
			quiet.AddComponent<PlayAudioOnParticleEmit>();
			H.Go("$PulseManager").AddComponent<AudioSource>();
			(vis = H.Go()).AddComponent<VisManager>();
			vis.AddComponent<PulseManagerShunt>();
		});
		Engine.SetSpectrum(new[] { 0f, 0f, 0.25f });
		H.Frames(2);
		// Spectrum value 0.25 at index 2 matches freq 2, and the asserted scale of 1.5 equals 1 +
		// 0.25 × scaleAmount 2.
		Assert.Equal(new Vector3(1.5f, 1.5f, 1.5f).ToString(), pulse.transform.localScale.ToString());
		// Only the emitter with a ParticleSystem starts its clip, and VisManager ends up using the
		// $PulseManager audio source.
		Assert.True(emitter.audio.isPlaying);
		Assert.False(quiet.audio.isPlaying);
		Assert.Same(GameObject.Find("$PulseManager").audio, vis.GetComponent<VisManager>().audioSource);
		// A Ball hit makes the bumper play thud at audioVolume 0.6.
		H.Hit(bumper, "Ball");
		Assert.True(bumper.audio.isPlaying);
		Assert.Equal(0.6f, bumper.audio.volume);
		Assert.Same(thud, bumper.audio.clip);
		// thud has 1000 samples at 1000 Hz, so it lasts 1 s; it has passed 0.5 s here and has
		// stopped six seconds later.
		Engine.Run(0.5f);
		Assert.True(emitter.audio.time > 0.5f);
		Engine.Run(6);
		Assert.False(emitter.audio.isPlaying);
	}

	Lightning bolt;

	void Bolt(int detail, int splits, float odds = 100)
	{
		H.Scene(() =>
		{
			bolt = H.Add<Lightning>();
			bolt.m_Start = H.Go("Start").transform;
			bolt.m_End = H.Go("End", 10, 0, 0).transform;
			bolt.m_Detail = detail;
			bolt.m_SplitIterations = splits;
			bolt.m_Odds = odds;
		});
	}


	[Fact]
	public void A_bolt_runs_from_start_to_end_with_its_detail_and_splits_into_branches()
	{
		Bolt(3, 0);
		bolt.CreateLightning();
		Assert.Equal(1, bolt.transform.childCount);
		LineRenderer line = null;
		foreach (Transform child in bolt.transform) line = child.GetComponent<LineRenderer>();
		// Detail 3 yields 9 vertices, 2^3 + 1, from the origin to (10,0,0), in a single child with
		// width 0.1 and the Lightning animation.
		Assert.Equal(9, line.VertexCount);
		Assert.Equal(Vector3.zero, line.positions[0]);
		Assert.Equal(new Vector3(10, 0, 0), line.positions[8]);
		Assert.Equal("Lightning", line.animation.Playing);
		Assert.Equal(0.1f, line.StartWidth);
		// With one split iteration and odds 1, the next call leaves 8 children after a frame.
		bolt.m_SplitIterations = 1;
		bolt.m_Odds = 1;
		bolt.CreateLightning();
		Engine.Frame();
		Assert.Equal(8, bolt.transform.childCount);
		// With m_MaxSafetyCount 6, a new call from the origin to (0,10,0) ends with no children
		// after a frame.
		bolt.m_MaxSafetyCount = 6;
		bolt.CreateLightning(new Vector3(0, 0, 0), new Vector3(0, 10, 0));
		Engine.Frame();
		Assert.Equal(0, bolt.transform.childCount);
	}

	[Fact]
	public void Demo_sliders_set_the_bolt_zaps_follow_the_quality_level_and_old_bolts_are_removed()
	{
		Bolt(2, 0);
		bolt.gameObject.AddComponent<DemoScene>().Lightning = bolt;
		// The LevelOfDetail slider at 4.7 sets m_Detail to 4, and the width slider at 0.9 gives
		// m_LightningWidth 0.6, with one bolt child after two frames.
		Engine.Slide("LevelOfDetail:", 4.7f);
		Engine.Slide("Lighnting Width:", 0.9f);
		Engine.Frame();
		Engine.Frame();
		Assert.Equal(4, bolt.m_Detail);
		Assert.Equal(0.6f, bolt.m_LightningWidth);
		Assert.Equal(1, bolt.transform.childCount);
		foreach (QualityLevel level in new[] { QualityLevel.Fantastic, QualityLevel.Good })
		{
			Bolt(2, 0);
			QualitySettings.currentLevel = level;
			LightningZapFast fast = bolt.gameObject.AddComponent<LightningZapFast>();
			fast.Lightning = bolt; fast.m_Start = bolt.m_Start; fast.m_End = bolt.m_End; fast.SplitIterations = 0;
			H.Frames(3);
			// LightningZapFast draws one bolt at Fantastic quality and none at Good within three
			// frames.
			Assert.Equal(level == QualityLevel.Good ? 0 : 1, bolt.transform.childCount);
		}
		// LightningZap with Detail 1 sets m_Detail to 1, disables itself and leaves no child
		// within two frames.
		LightningZap zap = bolt.gameObject.AddComponent<LightningZap>();
		zap.Lightning = bolt; zap.m_Start = bolt.m_Start; zap.m_End = bolt.m_End; zap.Detail = 1; zap.SplitIterations = 0;
		H.Frames(2);
		Assert.False(zap.enabled);
		Assert.Equal(0, bolt.transform.childCount);
		Assert.Equal(1, bolt.m_Detail);
		bolt.CreateLightning();
		// DestroyLightning with delay 0.5 has removed the bolt's children by 0.6 s.
		H.Go().AddComponent<DestroyLightning>().delay = 0.5f;
		Engine.Run(0.6f);
		Assert.Equal(0, bolt.transform.childCount);
	}
}

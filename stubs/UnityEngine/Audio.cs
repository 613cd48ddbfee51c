// Stand-in for Unity's audio: AudioSource with play time, AudioClip, AudioListener's spectrum.
using System;

namespace UnityEngine
{
	public class AudioClip : Object
	{
		public float length { get; private set; }
		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
		{
			return new AudioClip { name = name, length = lengthSamples / (float)frequency };
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public float pitch = 1;
		[SerializeField] float m_Volume = 1;
		[NonSerialized] public float time;

		public float volume { get { return m_Volume; } set { m_Volume = Mathf.Clamp01(value); } }
		public bool isPlaying { get; private set; }

		/// <summary>Restarts a playing source; a stopped one starts from its time.</summary>
		public void Play()
		{
			if (isPlaying) time = 0;
			isPlaying = clip != null;
		}
		public void Stop() { isPlaying = false; time = 0; }

		/// <summary>Sound plays in real time at its pitch, whatever Time.timeScale is.</summary>
		internal void Advance(float dt)
		{
			if (!isPlaying || !enabled) return;
			time += dt * pitch;
			if (time < clip.length) return;
			if (loop && clip.length > 0) time %= clip.length;
			else Stop();
		}
	}

	public enum FFTWindow { Rectangular, Triangle, Hamming, Hanning, Blackman, BlackmanHarris }

	public static class AudioListener
	{
		internal static float[] spectrum = new float[0];
		public static float[] GetSpectrumData(int numSamples, int channel, FFTWindow window)
		{
			float[] samples = new float[numSamples];
			Array.Copy(spectrum, samples, Math.Min(numSamples, spectrum.Length));
			return samples;
		}
	}
}

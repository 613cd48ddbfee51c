/*
 * Each frame, grows the object's starting scale evenly by one spectrum bin of the listener's
 * audio, times scaleAmount.
 */
using UnityEngine;

public class ChangeSizeToAudio : MonoBehaviour {
	public int numSamples = 64;
	public float scaleAmount = 1.0f;
	
	public int channel;
	public int freq;
	
	private Vector3 initialScale;
	
	// Use this for initialization
	void Start () {
		initialScale = transform.localScale;
	}
	
	// Update is called once per frame
	void Update () {
		float[] samples;
		
		samples = AudioListener.GetSpectrumData(numSamples, channel, FFTWindow.Rectangular);
		
		// freq must be a valid bin index, for example 0 to 63 when numSamples is 64.
		transform.localScale = initialScale + (Vector3.one * samples[freq] * scaleAmount);
	}
}

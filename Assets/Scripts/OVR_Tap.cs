/*
 * Each frame reads a velocity from the shared AccelerationUtility manager and, above 100, spawns a
 * scaled copy of the tap object. OnGUI lets the user adjust that manager's amplification and cycle
 * its algorithm. Start caches the audio and GUI text components.
 */
using UnityEngine;

[RequireComponent(typeof(GUIText))]
[RequireComponent(typeof(AudioSource))]
public class OVR_Tap : MonoBehaviour
{
    public Tap tap;
	public GUISkin skin;
	
    private AudioSource audioSource;
    private GUIText guiStrengthText;
	
    private float tapStrength;
	
    public float maxVolume = 1.0f;
    public float minVolume = 0.1f;

    public float maxPitch = 3.0f;
    public float minPitch = 0.5f;

    public float maxSize = 10.0f;
    public float minSize = 0.1f;

    // Use this for initialization
    protected void Start()
    {
        audioSource = this.audio;
        guiStrengthText = this.guiText;
    }

	protected void OnGUI() {
		GUI.skin = skin;
		GUILayout.BeginArea(new Rect(10, 10, Screen.width-20, Screen.height));
		GUILayout.Label ("Amplification: " + BaseGenericManager<AccelerationUtility>.Instance.Amplification + ", Mode: " + BaseGenericManager<AccelerationUtility>.Instance.Algorithm);
		// The slider spans 0 to 30, and its value is written back to the manager on every GUI
		// pass.
		BaseGenericManager<AccelerationUtility>.Instance.Amplification = GUILayout.HorizontalSlider(BaseGenericManager<AccelerationUtility>.Instance.Amplification, 0.0f, 30.0f, GUILayout.Width(Screen.width-20));
		// Steps to the next of three algorithms, wrapping around, so index 2 becomes 0; the button
		// both names and applies it.
		AccelerationUtility.Algorithms algorithm = (AccelerationUtility.Algorithms) (((int) BaseGenericManager<AccelerationUtility>.Instance.Algorithm + 1) % 3);
		if(GUILayout.Button("Switch mode to " + algorithm, GUILayout.Width(Screen.width-20))) {
			BaseGenericManager<AccelerationUtility>.Instance.Algorithm = algorithm;
		}
		GUILayout.EndArea();
	}
	
    public void Update()
    {
		tapStrength = BaseGenericManager<AccelerationUtility>.Instance.GetVelocity ();
        if (tapStrength > 100.0f)
        {
            GameObject tapCopy = (GameObject) Instantiate(tap.gameObject);
			// Strength is already above 100 here, so with the default maxSize of 10 the clamp
			// gives 10; a strength of 150 also gives size 10.
			float size = Mathf.Clamp(tapStrength, minSize, maxSize);
			tapCopy.transform.localScale = new Vector3(size, size, size);
        }
    }
	
	/// <summary>
	/// Turns a screen point into a world point, then forces z to 10 whatever depth the conversion
	/// produced.
	/// </summary>
	private static Vector3 GetPosition(Vector3 position) {
        Vector3 target = Camera.main.ScreenToWorldPoint(position);
		return new Vector3(target.x, target.y, 10.0f);
	}
}

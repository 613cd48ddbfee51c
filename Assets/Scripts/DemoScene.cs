/*
 * Regenerates the assigned Lightning every second and shows its generation settings as on-screen
 * sliders, which the next bolt reads.
 */
using UnityEngine;

public class DemoScene : MonoBehaviour {

    public Lightning Lightning;

	void Start () {
        // Invoked by method name, starting at once and repeating every second; renaming
        // CreateLightning breaks the call without a compile error.
        InvokeRepeating("CreateLightning", 0, 1);
	}

    private void CreateLightning()
    {
        Lightning.CreateLightning();
    }

    void OnGUI()
    {
        GUILayout.Label("LevelOfDetail:");
        // The int cast truncates the slider value, so detail moves in whole steps from 1 to 100.
        Lightning.m_Detail = (int)GUILayout.HorizontalSlider(Lightning.m_Detail, 1, 100);
        GUILayout.Label("OddsOfSplit 1/x:");
        Lightning.m_Odds = GUILayout.HorizontalSlider(Lightning.m_Odds, 2, 1000);
        GUILayout.Label("Split Iterations:");
        Lightning.m_SplitIterations = (int)GUILayout.HorizontalSlider(Lightning.m_SplitIterations, 0, 100);
        GUILayout.Label("Max SplitAngle:");
        Lightning.m_MaxAngle = GUILayout.HorizontalSlider(Lightning.m_MaxAngle, 0f, 180f);
        GUILayout.Label("Lighnting Width:");
        Lightning.m_LightningWidth = GUILayout.HorizontalSlider(Lightning.m_LightningWidth, 0.1f, 0.6f);
    }
}

/*
 * Sets up the referenced Lightning component the same way as the timed zap, but redraws the bolt
 * from m_Start to m_End on every frame instead.
 */
using UnityEngine;

public class LightningZapFast : MonoBehaviour {
	
	public Lightning Lightning;
	public float SpawnRate = 1f;
	public Transform m_Start;
	public Transform m_End;
	
	public int Detail = 10;
	public int OddsOfSplit = 100;
	public int SplitIterations = 10;
	public int MaxAngle = 40;
	public float LightningWidth = .1f;

    void Start () 
    {
    	if (QualitySettings.currentLevel == QualityLevel.Fantastic || QualitySettings.currentLevel == QualityLevel.Beautiful){
        	enabled = true;
        }
        else{
        	// Disabling the component here stops Update, so lower quality levels never draw a
        	// bolt.
        	enabled = false;
        }
		
		Lightning.m_Detail = Detail;
		Lightning.m_Odds = OddsOfSplit;
		Lightning.m_SplitIterations =  SplitIterations;
		Lightning.m_MaxAngle = MaxAngle;
		Lightning.m_LightningWidth = LightningWidth;
    }

	void Update ()
	{
		Lightning.CreateLightning(m_Start, m_End);
	}
}

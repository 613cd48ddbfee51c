/*
 * Copies its inspector settings into the referenced Lightning component. Only on the two highest
 * quality levels does it then ask that component to draw a bolt from m_Start to m_End, first at
 * once and then every SpawnRate seconds.
 */
using UnityEngine;

public class LightningZap : MonoBehaviour {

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
        	// On lower quality levels the component disables itself, so the repeating call below
        	// is never set up.
        	enabled = false;
        }

		Lightning.m_Detail = Detail;
		Lightning.m_Odds = OddsOfSplit;
		Lightning.m_SplitIterations =  SplitIterations;
		Lightning.m_MaxAngle = MaxAngle;
		Lightning.m_LightningWidth = LightningWidth;



       	if (enabled){
       		InvokeRepeating("CreateLightning", 0, SpawnRate);
       	}
    }

	void CreateLightning ()
	{
			Lightning.CreateLightning(m_Start, m_End);
	}
}

using UnityEngine;

/// <summary>
/// it contains basic functions for common mathematical uses
/// it also controls the size of the arrays when setting them up
/// </summary>
public class PushyMath : MonoBehaviour 
{
	public int tableSize = 1000;
	public bool debug = true;
	
	/// <summary>
	/// The tables exist only after some PushyMath has run Start; Sin, Cos and Sqrt need that first.
	/// </summary>
	static private int staticTableSize;
	static private float[] sinFloatArray;
	static private float[] cosFloatArray;
	static private float[] sqrtArray;	
	static private float twoPi = 0;
	/// <summary>
	/// Starting below -2π means the debug display shows the wrap-around path first.
	/// </summary>
	static private float debugAngle = -10;
	
	// Use this for initialization
	void Start ()
	{
		staticTableSize = tableSize;
		twoPi = Mathf.PI * 2;
		SetupArrays();
	}
	
	static void SetupArrays()
	{
		// Entry i holds the value at i/tableSize of the full range, e.g. 250 of 1000 is π/2.
		sinFloatArray = new float[staticTableSize];
		cosFloatArray = new float[staticTableSize];
		sqrtArray = new float[staticTableSize];
		
		/**
		 * Creates an array of sin, cos, sqrt values
		 */
		for(int i = 0; i < staticTableSize; i++)
			sinFloatArray[i] = Mathf.Sin(twoPi/staticTableSize*i);
		
		for(int i = 0; i < staticTableSize; i++)
			cosFloatArray[i] = Mathf.Cos(twoPi/staticTableSize*i);
		
		for(int i = 0; i < staticTableSize; i++)
			sqrtArray[i] = Mathf.Sqrt(1.0f / staticTableSize*i);
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(debug) {
			debugAngle += Time.deltaTime;
		}
		
		if(tableSize != staticTableSize)
		{
			staticTableSize = tableSize;
			SetupArrays();
		}
	}
	
	public static float Sin(float angle)
	{
		float angleInBorders = 0;
		
		//Goes from 0 -> 360
		if(angle >= 0.0f && angle < twoPi)
		{
			angleInBorders = angle;
		}
		//Goes from 0 -> -360
		else if(angle <= 0.0f && angle > -twoPi)
		{
			// Exactly -2π matches no branch and keeps 0.
			angleInBorders = twoPi + angle;
		}
		//Goes from 360 -> Max Value
		else if(angle >= twoPi)
		{
			// Example: 7 becomes 7 - 1×6.283 = 0.717, which is index 114 of 1000.
			angleInBorders = angle - Mathf.Floor(angle/twoPi)*twoPi;
		}
		//Goes from -360 -> Min Value
		else if(angle < -twoPi)
		{
			// Floor rounds negatives down, so -7 becomes -7 + 2×6.283 = 5.566.
			angleInBorders = angle - Mathf.Floor(angle/twoPi)*twoPi;
		}
		
		// Truncation picks the entry below, so the angle step is 2π/tableSize.
		return sinFloatArray[(int)(angleInBorders/twoPi*staticTableSize)];
	}

	public static float Cos(float angle)
	{
		float angleInBorders = 0;
		
		//Goes from 0 -> 360
		if(angle >= 0.0f && angle < twoPi)
		{
			angleInBorders = angle;
		}
		//Goes from 0 -> -360
		else if(angle <= 0.0f && angle > -twoPi)
		{
			angleInBorders = twoPi + angle;
		}
		//Goes from 360 -> Max Value
		else if(angle >= twoPi)
		{
			angleInBorders = angle - Mathf.Floor(angle/twoPi)*twoPi;
		}
		//Goes from -360 -> Min Value
		else if(angle < -twoPi)
		{
			angleInBorders = angle - Mathf.Floor(angle/twoPi)*twoPi;
		}
		
		return cosFloatArray[(int)(angleInBorders/twoPi*staticTableSize)];
	}
	
	public static float Sqrt(float number)
	{
		// Input must lie in [0, 1); example: 0.25 gives index 250, which is 0.5.
		return sqrtArray[(int)(number*staticTableSize)];
	}
	
	void OnGUI()
	{
		if(debug)
		{
			GUI.Label(new Rect(50, 50, 500, 50), "Built-in Sin of " + debugAngle + ": " + Mathf.Sin(debugAngle));
			GUI.Label(new Rect(50, 100, 500, 50), "Pushy Sin of " + debugAngle + ": " + PushyMath.Sin(debugAngle));
		}
	}
}

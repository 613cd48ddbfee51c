using UnityEngine;


public class Prime31GameCenterStartup : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
	}
}

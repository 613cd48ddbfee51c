using UnityEngine;

/// <summary>
/// Listed under Random Scripts in the Add Component menu; Start does nothing.
/// </summary>
[AddComponentMenu("Random Scripts/Play Video On Object")]

public class PlayVideo : MonoBehaviour
{

	// Use this for initialization
	void Start () {
	
	}
}

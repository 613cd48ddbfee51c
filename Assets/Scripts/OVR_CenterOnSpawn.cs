/*
 * Start has an empty body, so this component does nothing when it starts.
 */
using UnityEngine;

public class OVR_CenterOnSpawn : MonoBehaviour
{
	public void Start()
	{
	}
}

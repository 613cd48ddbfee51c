/*
 * Update has an empty body, so this component does nothing each frame.
 */
using UnityEngine;

public class OVR_CenterOnKey : MonoBehaviour
{
	public void Update()
	{
	}
}

/*
 * Empty component that declares no fields or behaviour of its own.
 */
using UnityEngine;

public class ControlSensitivity : MonoBehaviour {
	
}

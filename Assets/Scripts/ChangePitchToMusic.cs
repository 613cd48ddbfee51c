/*
 * Empty component with no fields or callbacks, so adding it changes nothing.
 */
using UnityEngine;

public class ChangePitchToMusic : MonoBehaviour {
	
}

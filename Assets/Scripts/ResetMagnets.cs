/*
 * Zeroes the static Moai_Magnet.activeMagnets count whenever this component awakes.
 */
using UnityEngine;

public class ResetMagnets : MonoBehaviour {


	void Awake () {
		Moai_Magnet.activeMagnets =0;
	}
	

}

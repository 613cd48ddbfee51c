/*
 * Declares only empty Start and Update methods, with no base class.
 */
using UnityEngine;

public class InputPP {
	
	
	void Start () {	
		
	}

	void Update () {

	}
}

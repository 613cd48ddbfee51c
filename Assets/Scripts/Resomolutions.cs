/*
 * A component whose Start and Update are empty, so it has no effect.
 */
using UnityEngine;

public class Resomolutions : MonoBehaviour {


void Start()
{
	
}

	void Update () {
	}
}

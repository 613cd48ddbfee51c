/*
 * Turns the material colour red when a Clicked message arrives.
 */
using UnityEngine;
 
public class GUI_Clicked : MonoBehaviour {
	public GameObject[] objects;
	  
	void Start () {
		  
	}
	 
	void Update () {
		  
	}
	  
	void Clicked () {
		renderer.material.SetColor("_Color", Color.red);
	}
}

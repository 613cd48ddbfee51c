/*
 * Logs a message at start and quits the application only when exitGameForRealz is set.
 */
using UnityEngine;

public class ExitGameOnStart : MonoBehaviour {
	public bool exitGameForRealz ;
	
	void Start ()
	{
		Debug.Log("See ya later");
		if(exitGameForRealz){
			Application.Quit();}
		else{
		}
		
	}
}

/*
 * Logs a message and quits the application when something sends this object a "Clicked" message.
 */
using UnityEngine;

public class ExitGameOnClicked : MonoBehaviour {
	
	void Clicked()
	{
		Debug.Log("See ya later");
		Application.Quit();
	}
}

/*
 * Shows a button that reloads the scene at build index 0.
 */
using UnityEngine;

public class StartOver : MonoBehaviour {
	
    void OnGUI()
    {

        if (GUI.Button(new Rect(10, 10, 100, 30), "Start Again"))
        {
            Application.LoadLevel(0);
        }
            
    }
}

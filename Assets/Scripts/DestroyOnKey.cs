/*
 * Destroys this object when the Cardboard trigger fires or the left mouse button is pressed.
 */
using UnityEngine;

public class DestroyOnKey : MonoBehaviour {

    void Update () {
        if(Cardboard.SDK.CardboardTriggered || Input.GetMouseButtonDown(0)){
            Destroy(this.gameObject);
        }
    }
}

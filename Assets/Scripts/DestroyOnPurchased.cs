/*
 * Removes this object at start if the FULLVERSION pref is 1, or later when it receives a
 * "Purchased" message.
 */
using UnityEngine;

public class DestroyOnPurchased : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
        if (PlayerPrefs.GetInt("FULLVERSION") == 1) {
			Destroy(this.gameObject);
		}
	}
	
void Purchased(){
	Destroy(this.gameObject);
}

}

/*
 * At Start, marks this transform and each of its descendants, depth-first, so they persist across
 * scene loads.
 */
using UnityEngine;

public class DontDestroyRecursive : MonoBehaviour {
	// Use this for initialization
	void Start () {
		DontDestroyChildren(this.transform);
	}
	
	private void DontDestroyChildren (Transform target) {
      DontDestroyOnLoad (target);
      foreach (Transform child in target) {
          DontDestroyChildren (child);
      }
  	}
}

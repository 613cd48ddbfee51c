/*
 * Deactivates switchObject while this component is enabled and reactivates it when the component
 * is disabled.
 */
using UnityEngine;

public class EnableDisabler : MonoBehaviour {
	public GameObject switchObject;
	
	void OnEnable () {
		switchObject.SetActive(false);	
	}
	
	void OnDisable () {
		switchObject.SetActive(true);	
	}
}

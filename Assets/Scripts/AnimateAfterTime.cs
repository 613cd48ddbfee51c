/*
 * On Start, waits delay seconds, then plays the named animation on this object's legacy Animation
 * component.
 */
using UnityEngine;
using System.Collections;

public class AnimateAfterTime : MonoBehaviour {

	public string animationName;
	public float delay;
	void Start () {
		StartCoroutine (PlayAfterDelay ());
	}

	IEnumerator PlayAfterDelay() {
		yield return new WaitForSeconds (delay);
		gameObject.animation.Play(animationName);
	}
}

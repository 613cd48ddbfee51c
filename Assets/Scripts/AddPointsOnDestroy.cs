/*
 * Adds pointValue to ScoreManager when this object is destroyed, unless a level is loading.
 */
using UnityEngine;

public class AddPointsOnDestroy : MonoBehaviour {
	public int pointValue = 100;
		
	void OnDestroy () {
		if (!Application.isLoadingLevel) {
			ScoreManager.AddPoints(pointValue);
		}
	}
}

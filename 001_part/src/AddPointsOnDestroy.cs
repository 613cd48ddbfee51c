using UnityEngine;

public class AddPointsOnDestroy : MonoBehaviour {
	public int pointValue = 100;
		
	/// <summary>
	/// OnDestroy also fires when the scene unloads, not only on destruction.
	/// </summary>
	void OnDestroy () {
		ScoreManager.AddPoints(pointValue);
	}
}

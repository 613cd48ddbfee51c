using UnityEngine;
using System.Collections.Generic;

public class SlowTimeWhenClicked : MonoBehaviour {
	public float timeSlowAmount = 0.25f;
	public float timeSlowDuration = 5.0f;
	public float timeSlowRecoveryTime = 10.0f;

	/// <summary>
	/// Every live instance, so Kill reaches them all.
	/// </summary>
	private static List<SlowTimeWhenClicked> instances = new List<SlowTimeWhenClicked>();

	private bool active;
	private bool disabled;
	private bool killed;

	private float timeSlowStart;
	private float originalFixedDeltaTime;
	private float disabledTime;

	void Awake() {
		instances.Add(this);
		originalFixedDeltaTime = Time.fixedDeltaTime;
	}

	void OnDestroy() {
		instances.Remove(this);
		if(active) {
			EndSlow();
		}
	}

	void Update() {
		// Same input as ChangeColorOnClicked, its visual twin.
		if(Input.GetMouseButton(1) || Input.GetKey(KeyCode.Space) || Input.GetButtonDown("Fire1")) {
			Clicked();
		}

		// Measured in real time, so the slowed timeScale does not stretch the slow-down.
		if(active && Time.realtimeSinceStartup - timeSlowStart > timeSlowDuration) {
			EndSlow();
		}

		// Cooldown counts only at normal speed.
		if(disabled && !active && Time.timeScale == 1) {
			disabledTime += Time.deltaTime;

			if(disabledTime >= timeSlowRecoveryTime) {
				disabled = false;
				disabledTime = 0;
			}
		}
	}

	void Clicked() {
		if(!active && !disabled && !killed) {
			active = true;
			disabled = true;

			timeSlowStart = Time.realtimeSinceStartup;

			Time.timeScale = timeSlowAmount;
			Time.fixedDeltaTime = originalFixedDeltaTime * timeSlowAmount;
		}
	}

	void EndSlow() {
		active = false;

		Time.timeScale = 1;
		Time.fixedDeltaTime = originalFixedDeltaTime;
	}

	/// <summary>
	/// Ends any slow-down at once and keeps every instance from slowing time again.
	/// </summary>
	public static void Kill() {
		foreach(SlowTimeWhenClicked slowTime in instances) {
			if(slowTime.active) {
				slowTime.EndSlow();
			}
			slowTime.killed = true;
		}
	}
}

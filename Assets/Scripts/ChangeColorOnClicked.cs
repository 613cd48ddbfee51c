/*
 * A right mouse button, Space or Fire1 press starts an active window, timed in real seconds, and
 * tints the material with clickedColor. After timeSlowDuration seconds the window ends and
 * recovery timing begins. A separate cooldown adds scaled time only while Time.timeScale is
 * exactly 1, and after timeSlowRecoveryTime seconds it clears the disabled flag and restores
 * initialColor. Clicked does nothing while the window is active or the cooldown runs.
 */
using UnityEngine;

public class ChangeColorOnClicked : MonoBehaviour {
	public Color initialColor = Color.black;
	public Color clickedColor = Color.white;
	
	public float timeSlowDuration = 5.0f;
	public float timeSlowRecoveryTime = 10.0f;
	
	private bool active;
	private bool timeRecovering;
	private bool disabled;
	
	private float timeSlowStart;
	private float lastTimerUpdate;
	private float originalDeltaTime;
	private float t;
	
	private float disabledTime;
	
	void Update() {
		if(Input.GetMouseButton(1) || Input.GetKey(KeyCode.Space) || Input.GetButtonDown("Fire1")) {
			Clicked();
		}
		
		if(active && Time.timeScale > 0) {
			// realtimeSinceStartup ignores timeScale, so the window lasts the same real time even
			// when the game is slowed.
			if(Time.realtimeSinceStartup - timeSlowStart <= timeSlowDuration) {
				lastTimerUpdate = Time.realtimeSinceStartup;
			} else {
				active = false;
				timeRecovering = true;
				
				t = 0;
			}
		} else if(Time.timeScale > 0 && timeRecovering) {
			float deltaRealTime = Time.realtimeSinceStartup - lastTimerUpdate;
			
			t += deltaRealTime;
				
			lastTimerUpdate = Time.realtimeSinceStartup;
		}
		
		if(disabled && Time.timeScale == 1) {
			disabledTime += Time.deltaTime;
			
			if(disabledTime >= timeSlowRecoveryTime) {
				disabled = false;
				disabledTime = 0;
				
				renderer.material.SetColor("_Color", initialColor);
			}
		}
	}
	
	void Clicked() {
		if(!active && !disabled) {
			active = true;
			
			timeSlowStart = Time.realtimeSinceStartup;
			
			lastTimerUpdate = Time.realtimeSinceStartup;
			
			renderer.material.SetColor("_Color", clickedColor);
					
			disabled = true;
		}
	}
}

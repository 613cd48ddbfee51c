/*
 * Calls WSVibrator.Vibrate once at Start, passing shakeTime cut to a whole number.
 */
using UnityEngine;
using System.Collections.Generic;

public class CameraShaker : MonoBehaviour {
    public float shakeMagnitude = 1f;
    public float shakeTime = 1.0f;
    public float shakeDelay = 0.0f;
    private List<Vector3> originalPositions = new List<Vector3>();
    private GameObject[] shakeThese;
    private float shakeTimer;
    private int vibTime;
    private bool resetPos;

    // Use this for initialization
    void Start() {
        // The cast drops the fraction, so a shakeTime of 1.7 gives 1.
        vibTime = (int)shakeTime;
        WSVibrator.Vibrate(vibTime);
    }
}

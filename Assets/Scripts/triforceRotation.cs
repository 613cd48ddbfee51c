/*
 * Spins the object each frame by its per-axis degrees-per-second rates, scaled by frame time so
 * the speed does not depend on frame rate.
 */
using System;
using UnityEngine;

[Serializable]
public class triforceRotation : MonoBehaviour
{
    public int degreesPerSecondX;
    public int degreesPerSecondY;
    public int degreesPerSecondZ;
    public virtual void Start() {}
    public virtual void Update()
    {
        this.transform.Rotate(this.degreesPerSecondX * Time.deltaTime, this.degreesPerSecondY * Time.deltaTime, this.degreesPerSecondZ * Time.deltaTime);
    }
    public virtual void Main() {}
}

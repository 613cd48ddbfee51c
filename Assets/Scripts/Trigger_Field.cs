/*
 * Acts as a trigger pad that starts with the off colour. When an object whose tag is listed in
 * objectTags hits it, the pad material and LED particles switch to the on colour and one copy of
 * spawnObject is created.
 */
using System;
using UnityEngine;

[Serializable]
public class Trigger_Field : MonoBehaviour
{
    public GameObject spawnObject;
    public Color triggerOnColor;
    public Color triggerOffColor;
    public GameObject triggerObject;
    public GameObject triggerObjectLED;
    public string[] objectTags;
    private bool isActive;
    public virtual void Start()
    {
        this.triggerObject.renderer.material.SetColor("_TintColor", this.triggerOffColor);
        this.triggerObjectLED.renderer.particleSystem.startColor = this.triggerOffColor;
    }
    public virtual void Update() {}
    public virtual void OnCollisionEnter(Collision collision)
    {
        foreach (string tag in this.objectTags)
        {
            // Looking up the clone name means no new copy is made while an earlier one still
            // exists, and break stops after the first matching tag.
            if (collision.gameObject.tag == tag && GameObject.Find(spawnObject.name + "(Clone)") == null)
            {
                this.triggerObject.renderer.material.SetColor("_TintColor", this.triggerOnColor);
                this.triggerObjectLED.renderer.particleSystem.startColor = this.triggerOnColor;
                UnityEngine.Object.Instantiate(spawnObject);
                break;
            }
        }
    }
    public virtual void Main() {}
}

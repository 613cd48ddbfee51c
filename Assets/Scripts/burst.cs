/*
 * Counts hits on this object as hitpoints, shows them on a named indicator object, and slows time
 * to end play once hpToBurst is reached. Start sizes the indicator and saves the baseline physics
 * step. Each counted collision bumps hitpoints, flashes the indicator white at double size, and
 * schedules ChangeColor to settle it 0.32 s later. On the burst, TimeCoroutine eases
 * Time.timeScale down over real time, destroys every Ball and MetalBall, then shows burstGUI and
 * sends it the saved step.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class burst : MonoBehaviour
{
    public string indicatorName;
    public string objectTag;
    public float hitpoints;
    public int timeToDepleteEndergy;
    public float hpToBurst;
    public float hpToAlmostBurst;
    public ParticleSystem almostBurstParticle;
    public Color initialColor;
    public Color midColor;
    public Color fullColor;
    public float minScrollRate;
    public float maxScrollRate;
    public float timeSlowEndValue;
    public float timeSlowEndTime;
    private GameObject indicator;
    public GameObject burstGUI;
    private float timeSlowStart;
    private float lastTimerUpdate;
    private float originalDeltaTime;
    private Vector3 originalScale;
    private bool bursted;
    public float timeDifference;
    /// <summary>
    /// Defaults: hits from anything not tagged Box count, the burst comes at 100 and the
    /// almost-burst effect at 24.
    /// </summary>
    public burst()
    {
        this.objectTag = "Box";
        this.timeToDepleteEndergy = 10;
        this.hpToBurst = 100;
        this.hpToAlmostBurst = 24;
        this.initialColor = Color.green;
        this.midColor = Color.yellow;
        this.fullColor = Color.red;
        this.minScrollRate = 1f;
        this.maxScrollRate = 10f;
        this.timeSlowEndTime = 1f;
    }
    public virtual void Start()
    {
        this.indicator = GameObject.Find(this.indicatorName);
        Vector3 scale = this.indicator.transform.localScale;
        scale.y = this.hitpoints;
        this.indicator.transform.localScale = scale;
        // Saved before any slowdown so fixedDeltaTime can be scaled from this baseline and handed
        // to burstGUI at the end.
        this.originalDeltaTime = Time.fixedDeltaTime;
        this.originalScale = this.indicator.transform.localScale;
        this.lastTimerUpdate = Time.realtimeSinceStartup;
        // The scroll rate rises linearly with progress, so 50 of 100 hitpoints with rates 1 to 10
        // gives 5.5.
        this.indicator.SendMessage("SetScrollRateY", Mathf.Lerp(this.minScrollRate, this.maxScrollRate, this.hitpoints / this.hpToBurst));
        this.almostBurstParticle = this.GetComponent<ParticleSystem>();
    }
    public virtual void Update() {}
    public static void  StopTimeScale()
    {
    }
    public virtual void ChangeColor()
    {
        Color color = new Color();
        // Two colour ramps: up to half of hpToBurst it goes initial to mid; above that, mid to
        // full, so at 60 of 100 the colour is 20% of the way from mid to full.
        if (this.hitpoints <= this.hpToBurst * 0.5f)
        {
            color = Color.Lerp(this.initialColor, this.midColor, this.hitpoints / (this.hpToBurst * 0.5f));
            this.indicator.renderer.material.SetColor("_TintColor", color);
        }
        else
        {
            color = Color.Lerp(this.midColor, this.fullColor, (this.hitpoints - this.hpToBurst * 0.5f) / (this.hpToBurst * 0.5f));
            this.indicator.renderer.material.SetColor("_TintColor", color);
        }
        // Resetting to originalScale first undoes the doubling applied on the hit.
        this.indicator.transform.localScale = this.originalScale;
        // Width follows the hitpoints fraction only once it exceeds the starting width; 80 of 100
        // with an original x of 0.5 gives x 0.8, otherwise x stays at the original.
        if (this.hitpoints / this.hpToBurst > this.originalScale.x)
        {
            Vector3 scale = this.indicator.transform.localScale;
            scale.x = this.hitpoints / this.hpToBurst;
            this.indicator.transform.localScale = scale;
        }
        else
        {
            Vector3 scale = this.indicator.transform.localScale;
            scale.x = this.originalScale.x;
            this.indicator.transform.localScale = scale;
        }
    }
    public virtual void OnCollisionEnter(Collision collision)
    {
        // A hit counts when the other object's tag differs from objectTag, or from MetalBall when
        // objectTag is null or empty.
        if (collision.gameObject.tag != (!string.IsNullOrEmpty(this.objectTag) ? this.objectTag : "MetalBall"))
        {
            this.hitpoints += 1;
            // Both equality checks fire only on the hit that lands exactly on that value.
            if (this.hitpoints == this.hpToAlmostBurst)
                this.gameObject.SetActiveRecursively(true);
            if (this.hitpoints == 30)
                this.almostBurstParticle.startColor = Color.red;
            this.indicator.renderer.material.SetColor("_TintColor", Color.white);
            this.indicator.transform.localScale = this.indicator.transform.localScale * 2;
            this.Invoke("ChangeColor", 0.32f);
            // Ignoring further contact between the two colliders means each object adds at most
            // one hitpoint.
            Physics.IgnoreCollision(this.GetComponent<Collider>(), collision.gameObject.GetComponent<Collider>());
            this.indicator.SendMessage("SetScrollRateY", Mathf.Lerp(this.minScrollRate, this.maxScrollRate, this.hitpoints / this.hpToBurst));
            // bursted stops later hits from starting a second slowdown.
            if ((this.hitpoints >= this.hpToBurst) && !this.bursted)
            {
                this.bursted = true;
                this.StartCoroutine(this.TimeCoroutine());
            }
        }
    }
    public virtual IEnumerator TimeCoroutine()
    {
        this.lastTimerUpdate = Time.realtimeSinceStartup;
        // Real time is used because scaled time itself slows as timeScale drops.
        while (this.timeDifference <= this.timeSlowEndTime)
        {
            this.timeDifference += (Time.realtimeSinceStartup - this.lastTimerUpdate);
            // With timeSlowEndTime 1, half a real second in puts timeScale halfway from 1 to
            // timeSlowEndValue.
            Time.timeScale = Mathf.Lerp(1f, this.timeSlowEndValue, this.timeDifference / this.timeSlowEndTime);
            // Scaling the physics step with timeScale keeps physics stepping at the same real-time
            // rate during the slowdown.
            Time.fixedDeltaTime = this.originalDeltaTime * Time.timeScale;
            this.lastTimerUpdate = Time.realtimeSinceStartup;
            yield return null;
        }
        GameObject[] balls = GameObject.FindGameObjectsWithTag("Ball");
        foreach (GameObject ball in balls)
        {
            UnityEngine.Object.Destroy(ball);
        }
        balls = GameObject.FindGameObjectsWithTag("MetalBall");
        foreach (GameObject ball in balls)
        {
            UnityEngine.Object.Destroy(ball);
        }
        this.burstGUI.SetActiveRecursively(true);
        this.burstGUI.BroadcastMessage("SetOriginalDeltaTime", this.originalDeltaTime);
    }
    public virtual void Main() {}
}

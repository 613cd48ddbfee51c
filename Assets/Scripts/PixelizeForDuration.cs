/*
 * At start, collects the SimplePixelizer components on objects with the configured tag and runs a
 * coroutine over them. Each loop ramps their pixelize value from 1 up to maxAmount over half the
 * duration, then back down over the other half. This repeats loopNumber times, and the pixelizers
 * are switched off after the final loop. In random mode, each frame instead gives every pixelizer
 * the same random value.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PixelizeForDuration : MonoBehaviour
{
    public bool random = false;
    public string pixelizerTag = "CameraShake";
    public float duration = 1f;
    public int loopNumber = 1;
    public int maxAmount = 30;
    List<SimplePixelizer> pixelizers = new List<SimplePixelizer>();

    void Start()
    {
        foreach (GameObject item in GameObject.FindGameObjectsWithTag(pixelizerTag))
        {
            if (item.GetComponent<SimplePixelizer>() != null)
            {
                pixelizers.Add(item.GetComponent<SimplePixelizer>());
            }
        }
        StartCoroutine("Pixelize");
    }

    IEnumerator Pixelize()
    {
        foreach (SimplePixelizer pix in pixelizers)
        {
            pix.enabled = true;
        }
        int currentLoop = 0;
        while (currentLoop < loopNumber)
        {
            float t = 0;
            while(t < duration/2)
            {
                // Integer Random.Range excludes its upper bound, so this yields values from 1 to
                // maxAmount - 1.
                int randomAmount = Random.Range(1, maxAmount);
                foreach (SimplePixelizer pix in pixelizers)
                {
                    if (!random)
                    {
                        // With duration 1 and t = 0.25, the progress is 0.5 and the lerp from 1 to
                        // 30 gives 15.5, which truncates to 15.
                        pix.pixelize = (int)Mathf.Lerp(1f, maxAmount, t/(duration/2));
                    }
                    else
                    {
                        pix.pixelize = randomAmount;
                    }
                }
                t += Time.deltaTime;
                yield return null;
            }
            // Frame steps can end the ramp before progress reaches 1, so the peak is set
            // explicitly here, but only outside random mode.
            foreach (SimplePixelizer pix in pixelizers)
            {
                if(!random)
                    pix.pixelize = maxAmount;
            }
            t = 0;
            while(t < duration/2)
            {
                int randomAmount = Random.Range(1, maxAmount);
                foreach (SimplePixelizer pix in pixelizers)
                {
                    if (!random)
                    {
                        pix.pixelize = (int)Mathf.Lerp(maxAmount, 1f, t / (duration / 2));
                    }
                    else
                    {
                        pix.pixelize = randomAmount;
                    }
                }
                t += Time.deltaTime;
                yield return null;
            }
            foreach (SimplePixelizer pix in pixelizers)
            {
                // Every cycle ends at 1; the components are disabled only when the last loop
                // finishes.
                pix.pixelize = 1;
                if (currentLoop == loopNumber - 1)
                {
                    pix.enabled = false;
                    Debug.Log(currentLoop);
                }
            }
            currentLoop++;
        }
    }
}

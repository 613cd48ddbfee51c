/*
 * Returns smooth noise values driven by Time.time from a single FractalNoise shared by every call.
 * speed sets how fast the noise is sampled.
 */
using UnityEngine;

public class SmoothRandom
{
    /// <summary>
    /// Created on the first call to Get() and reused after that.
    /// </summary>
    static private FractalNoise s_Noise;

    static public Vector3 GetVector3(float speed)
    {
        float f = Time.time * 0.01f * speed;
        // Each axis uses a different second argument, so the components vary separately.
        return new Vector3(Get().HybridMultifractal(f, 15.73f, 0.58f),
                           Get().HybridMultifractal(f, 63.94f, 0.58f),
                           Get().HybridMultifractal(f, 0.2f, 0.58f));
    }

    static public float Get(float speed)
    {
        float f = Time.time * 0.01f * speed;
        // The extra 0.01 factor makes this move 100 times slower than GetVector3 at the same
        // speed.
        return Get().HybridMultifractal(f * 0.01f, 15.7f, 0.65f);
    }

    static FractalNoise Get()
    {
        if (s_Noise == null) s_Noise = new FractalNoise(1.27f, 2.04f, 8.36f);
        return s_Noise;
    }
}

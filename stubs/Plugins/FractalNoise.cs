// Stand-in for the fractal noise helper: a small hybrid multifractal over smooth 2D value noise,
// written here from its callers. Smooth, bounded, and the same output for the same input.
using System;

public class FractalNoise
{
	static readonly float[] lattice = new float[256];
	static readonly int[] perm = new int[512];
	readonly float[] exponents;
	readonly float lacunarity, octaves;

	static FractalNoise()
	{
		Random r = new Random(0);
		for (int i = 0; i < 256; i++) { lattice[i] = (float)(r.NextDouble() * 2 - 1); perm[i] = i; }
		for (int i = 255; i > 0; i--) { int j = r.Next(i + 1); int t = perm[i]; perm[i] = perm[j]; perm[j] = t; }
		for (int i = 0; i < 256; i++) perm[i + 256] = perm[i];
	}

	public FractalNoise(float h, float lacunarity, float octaves)
	{
		this.lacunarity = lacunarity;
		this.octaves = octaves;
		exponents = new float[(int)octaves + 1];
		for (int i = 0; i < exponents.Length; i++) exponents[i] = (float)Math.Pow(lacunarity, -i * h);
	}

	static float Fade(float t) { return t * t * t * (t * (t * 6 - 15) + 10); }
	static float Value(int x, int y) { return lattice[perm[perm[x & 255] + (y & 255)]]; }

	/// <summary>Smooth value noise in [-1, 1].</summary>
	static float Noise(float x, float y)
	{
		int ix = (int)Math.Floor(x), iy = (int)Math.Floor(y);
		float fx = Fade(x - ix), fy = Fade(y - iy);
		float a = Value(ix, iy) + (Value(ix + 1, iy) - Value(ix, iy)) * fx;
		float b = Value(ix, iy + 1) + (Value(ix + 1, iy + 1) - Value(ix, iy + 1)) * fx;
		return a + (b - a) * fy;
	}

	public float HybridMultifractal(float x, float y, float offset)
	{
		float result = (Noise(x, y) + offset) * exponents[0];
		float weight = result;
		x *= lacunarity; y *= lacunarity;
		int i = 1;
		for (; i < (int)octaves; i++)
		{
			weight = Math.Min(weight, 1f);
			float signal = (Noise(x, y) + offset) * exponents[i];
			result += weight * signal;
			weight *= signal;
			x *= lacunarity; y *= lacunarity;
		}
		float remainder = octaves - (int)octaves;
		if (remainder > 0) result += remainder * Noise(x, y) * exponents[i];
		return result;
	}
}

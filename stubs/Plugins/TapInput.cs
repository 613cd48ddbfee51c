// Stand-in for the accelerometer tap plug-in: a singleton that turns the change in Input.acceleration
// since the last frame into a tap velocity, scaled by Amplification, measured one of three ways.
using System;
using UnityEngine;

public class BaseGenericManager<T> : MonoBehaviour where T : BaseGenericManager<T>
{
	static T instance;
	public static T Instance
	{
		get
		{
			if (instance == null) instance = new GameObject(typeof(T).Name).AddComponent<T>();
			return instance;
		}
	}
}

public class AccelerationUtility : BaseGenericManager<AccelerationUtility>
{
	public enum Algorithms { Magnitude, Sum, Peak }

	public float Amplification = 10f;
	public Algorithms Algorithm;

	Vector3 lastAcceleration;
	int lastFrame = -1;
	float velocity;

	public float GetVelocity()
	{
		if (Time.frameCount == lastFrame) return velocity;
		Vector3 change = lastFrame < 0 ? Vector3.zero : Input.acceleration - lastAcceleration;
		lastFrame = Time.frameCount;
		lastAcceleration = Input.acceleration;
		float x = Math.Abs(change.x), y = Math.Abs(change.y), z = Math.Abs(change.z);
		switch (Algorithm)
		{
			case Algorithms.Sum: velocity = x + y + z; break;
			case Algorithms.Peak: velocity = Math.Max(x, Math.Max(y, z)); break;
			default: velocity = change.magnitude; break;
		}
		velocity *= Amplification;
		return velocity;
	}
}

public class Tap : MonoBehaviour { }

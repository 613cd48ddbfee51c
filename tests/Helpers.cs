using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Builds scenes on the engine stand-in as a loaded Unity scene would be built.</summary>
static class H
{
	/// <summary>Resets the engine and loads a scene made by build: fields set there are in place before Awake.</summary>
	public static void Scene(Action build, string name = "Test")
	{
		Engine.Reset();
		Engine.RegisterScene(name, build);
		Engine.Load(name);
	}

	public static GameObject Go(string tag = "Untagged", float x = 0, float y = 0, float z = 0)
	{
		GameObject go = new GameObject(tag) { tag = tag };
		go.transform.position = new Vector3(x, y, z);
		return go;
	}

	public static T Add<T>(string tag = "Untagged", float x = 0, float y = 0, float z = 0) where T : Component
	{
		return Go(tag, x, y, z).AddComponent<T>();
	}

	/// <summary>An object with a box collider, as walls, paddles and blocks have.</summary>
	public static GameObject Box(string tag, float x, float y, float z, float size = 1)
	{
		GameObject go = Go(tag, x, y, z);
		go.AddComponent<BoxCollider>().size = Vector3.one * size;
		return go;
	}

	/// <summary>A wall across the play field at depth z.</summary>
	public static GameObject Wall(string tag, float z)
	{
		GameObject go = Box(tag, 0, 0, z);
		go.transform.localScale = new Vector3(20, 20, 0.2f);
		return go;
	}

	/// <summary>A moving body: Rigidbody and a sphere collider of radius 0.25.</summary>
	public static GameObject Body(string tag, float x, float y, float z, Vector3 velocity = default)
	{
		GameObject go = Go(tag, x, y, z);
		go.AddComponent<Rigidbody>().velocity = velocity;
		go.AddComponent<SphereCollider>().radius = 0.25f;
		return go;
	}

	public static GameObject Prefab(string name, params Type[] components)
	{
		GameObject prefab = Engine.Asset(new GameObject(name));
		foreach (Type t in components) prefab.AddComponent(t);
		return prefab;
	}

	/// <summary>One hit on target: a body of that tag appears in it for a fixed step, then goes.</summary>
	public static void Hit(GameObject target, string tag)
	{
		Vector3 p = target.transform.position;
		GameObject body = Body(tag, p.x, p.y, p.z);
		Frames(2);
		UnityEngine.Object.Destroy(body);
		Engine.Frame();
	}

	public static void Frames(int count, float dt = 1f / 60f)
	{
		for (int i = 0; i < count; i++) Engine.Frame(dt);
	}

	public static void MouseClick()
	{
		Engine.PressMouse(0); Engine.Frame();
		Engine.ReleaseMouse(0); Engine.Frame();
	}

	public static void Key(KeyCode key)
	{
		Engine.Press(key); Engine.Frame();
		Engine.Release(key); Engine.Frame();
	}

	public static int Count(string tag) { return GameObject.FindGameObjectsWithTag(tag).Length; }
	public static string Text(string tag) { return GameObject.FindGameObjectWithTag(tag).GetComponent<TextMesh>().text; }
}

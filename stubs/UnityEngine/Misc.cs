// Stand-in for the rest of Unity's API: Time, Application, Screen, PlayerPrefs, Resources, Debug,
// Gizmos, Handheld, Network, TextAsset.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		static float scaledDelta, fixedDelta = 0.02f;
		internal static bool inFixedStep;
		internal static float fixedTime;
		public static float time;
		public static float realtimeSinceStartup;
		public static float timeScale = 1;
		public static int frameCount { get; internal set; }
		public static float deltaTime { get { return inFixedStep ? fixedDelta : scaledDelta; } internal set { scaledDelta = value; } }
		/// <summary>Held at least 0.0001, so a paused game does no steps.</summary>
		public static float fixedDeltaTime { get { return fixedDelta; } set { fixedDelta = Math.Max(value, 0.0001f); } }
		internal static void Reset()
		{
			time = realtimeSinceStartup = fixedTime = scaledDelta = 0;
			timeScale = 1; fixedDelta = 0.02f; inFixedStep = false;
		}
	}

	public enum RuntimePlatform { OSXEditor, OSXPlayer, WindowsPlayer, WindowsEditor, IPhonePlayer, Android, LinuxPlayer }

	public static class Application
	{
		internal static RuntimePlatform platformValue;
		public static RuntimePlatform platform { get { return platformValue; } }
		public static bool isPlaying { get { return true; } }
		public static string loadedLevelName { get; internal set; }
		public static int loadedLevel { get; internal set; }
		/// <summary>True from a LoadLevel call through the destroys of the old scene.</summary>
		public static bool isLoadingLevel { get { return Engine.pendingLevel != null; } }
		public static string streamingAssetsPath { get { return System.IO.Path.Combine(AppContext.BaseDirectory, "StreamingAssets"); } }
		internal static void Reset() { platformValue = RuntimePlatform.WindowsPlayer; loadedLevelName = ""; loadedLevel = 0; }
		public static void LoadLevel(string name) { Engine.RequestLoad(name); }
		public static void LoadLevel(int index) { Engine.RequestLoad(Engine.SceneName(index)); }
		public static void Quit() { Engine.QuitCalled = true; }
		public static void OpenURL(string url) { Engine.OpenedUrl = url; }
	}

	public enum ScreenOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, AutoRotation }

	public static class Screen
	{
		public static int width { get; private set; }
		public static int height { get; private set; }
		public static bool showCursor, lockCursor, fullScreen;
		public static ScreenOrientation orientation;
		internal static void Reset() { width = 1024; height = 768; showCursor = true; lockCursor = false; fullScreen = false; orientation = ScreenOrientation.Unknown; }
		public static void SetResolution(int width, int height, bool fullscreen) { Screen.width = width; Screen.height = height; fullScreen = fullscreen; }
		static Screen() { Reset(); }
	}

	/// <summary>Kept in memory; Save keeps nothing further.</summary>
	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();
		public static int GetInt(string key) { return prefs.TryGetValue(key, out object v) && v is int i ? i : 0; }
		public static void SetInt(string key, int value) { prefs[key] = value; }
		public static float GetFloat(string key) { return prefs.TryGetValue(key, out object v) && v is float f ? f : 0; }
		public static void SetFloat(string key, float value) { prefs[key] = value; }
		public static void Save() { }
	}

	public static class Resources
	{
		static readonly Dictionary<string, GameObject> placeholders = new Dictionary<string, GameObject>();
		/// <summary>What the host registered under the name, else one blank placeholder asset named after it.</summary>
		public static Object Load(string path)
		{
			// A path with no registered asset still gives an object here, never null, unlike
			// Unity's Resources.Load, which returns null when nothing is found.
			if (Engine.resources.TryGetValue(path, out Object asset)) return asset;
			if (!placeholders.TryGetValue(path, out GameObject blank) || blank.destroyed)
				placeholders[path] = blank = Engine.Asset(new GameObject(path));
			return blank;
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Engine.Logs.Add(message + ""); Console.WriteLine(message); }
		public static void Log(object message, Object context) { Log(message); }
		public static void LogError(object message) { Engine.Logs.Add("Error: " + message); Console.WriteLine("Error: " + message); }
		/// <summary>
		/// Draws nothing, where Unity shows the line in the editor's Scene view.
		/// </summary>
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
		public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration) { }
	}

	/// <summary>
	/// Draws nothing, where Unity draws the sphere in the Scene view.
	/// </summary>
	public static class Gizmos { public static void DrawWireSphere(Vector3 center, float radius) { } }
	/// <summary>
	/// Does nothing, where Unity vibrates the device on phones.
	/// </summary>
	public static class Handheld { public static void Vibrate() { } }
	public static class Network { public static float sendRate = 15; }

	public class TextAsset : Object
	{
		public string text { get; private set; }
		public TextAsset(string text) { this.text = text; }
	}
}

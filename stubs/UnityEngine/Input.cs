// Stand-in for Unity's Input: keys, mouse, touches, acceleration and orientation, as the host sets them.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum KeyCode
	{
		None, Backspace, Tab, Return, Escape, Space, LeftControl, RightControl, LeftShift, RightShift,
		Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z
	}
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public enum DeviceOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, FaceUp, FaceDown }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input
	{
		static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
		static readonly bool[] mouseHeld = new bool[3], mouseDown = new bool[3], mouseUp = new bool[3];
		static readonly List<Touch> touchList = new List<Touch>();

		public static Vector3 mousePosition;
		public static Vector3 acceleration;
		public static DeviceOrientation deviceOrientation;

		internal static void Reset()
		{
			held.Clear(); down.Clear(); up.Clear(); touchList.Clear();
			Array.Clear(mouseHeld, 0, 3); Array.Clear(mouseDown, 0, 3); Array.Clear(mouseUp, 0, 3);
			mousePosition = Vector3.zero; acceleration = Vector3.zero; deviceOrientation = DeviceOrientation.Unknown;
		}
		internal static void SetKey(KeyCode key, bool pressed)
		{
			if (pressed && held.Add(key)) down.Add(key);
			if (!pressed && held.Remove(key)) up.Add(key);
		}
		internal static void SetMouse(int button, bool pressed)
		{
			if (pressed && !mouseHeld[button]) mouseDown[button] = true;
			if (!pressed && mouseHeld[button]) mouseUp[button] = true;
			mouseHeld[button] = pressed;
		}
		static bool Phone { get { return Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer; } }
		/// <summary>On phones the first touch is also mouse button 0, as Unity makes it.</summary>
		internal static void BeginTouch(Vector2 position)
		{
			if (Phone && touchList.Count == 0) { mousePosition = position; SetMouse(0, true); }
			touchList.Add(new Touch { position = position, phase = TouchPhase.Began });
		}
		/// <summary>The touches end this frame and are gone after it.</summary>
		internal static void EndTouches()
		{
			if (Phone && touchList.Count > 0) SetMouse(0, false);
			for (int i = 0; i < touchList.Count; i++) touchList[i] = new Touch { position = touchList[i].position, phase = TouchPhase.Ended };
		}
		internal static void EndFrame()
		{
			down.Clear(); up.Clear();
			Array.Clear(mouseDown, 0, 3); Array.Clear(mouseUp, 0, 3);
			touchList.RemoveAll(t => t.phase == TouchPhase.Ended);
			for (int i = 0; i < touchList.Count; i++) touchList[i] = new Touch { position = touchList[i].position, phase = TouchPhase.Stationary };
		}

		/// <summary>Unity's key names: "space", "escape", "p", "7".</summary>
		static KeyCode Key(string name)
		{
			foreach (KeyCode k in Enum.GetValues(typeof(KeyCode)))
				if (KeyName(k) == name) return k;
			throw new ArgumentException("Input Key named: " + name + " is unknown");
		}
		static string KeyName(KeyCode k)
		{
			if (k >= KeyCode.Alpha0 && k <= KeyCode.Alpha9) return ((int)(k - KeyCode.Alpha0)).ToString();
			// Only LeftControl gets Unity's spaced name, so "right ctrl", "left shift" and "right
			// shift" throw here as unknown, while Unity accepts them.
			if (k == KeyCode.LeftControl) return "left ctrl";
			return k.ToString().ToLowerInvariant();
		}

		public static bool GetKey(KeyCode key) { return held.Contains(key); }
		public static bool GetKey(string name) { return GetKey(Key(name)); }
		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
		public static bool GetKeyDown(string name) { return GetKeyDown(Key(name)); }
		public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }
		public static bool GetMouseButton(int button) { return mouseHeld[button]; }
		public static bool GetMouseButtonDown(int button) { return mouseDown[button]; }
		public static bool GetMouseButtonUp(int button) { return mouseUp[button]; }
		public static bool GetButtonDown(string buttonName)
		{
			// Only "Fire1" is set up, bound to mouse button 0 and left control; names such as
			// "Jump", which Unity's default input settings define, throw here.
			if (buttonName != "Fire1") throw new ArgumentException("Input Button " + buttonName + " is not setup.");
			return mouseDown[0] || down.Contains(KeyCode.LeftControl);
		}
		public static bool anyKeyDown { get { return down.Count > 0 || mouseDown.Any(b => b); } }
		public static int touchCount { get { return touchList.Count; } }
		public static Touch[] touches { get { return touchList.ToArray(); } }
	}
}

// Stand-in for Unity's immediate-mode GUI, recorded as lines of text: labels, boxes, text areas,
// buttons and sliders. The host clicks a button by its text and sets a slider by the label before it.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class GUIStyle
	{
		/// <summary>
		/// The style name is ignored and a new default style comes back, where Unity looks the name
		/// up in the current skin.
		/// </summary>
		public static implicit operator GUIStyle(string name) { return new GUIStyle(); }
	}
	public class GUISkin : Object { public GUIStyle textArea = new GUIStyle(); }
	public class GUIContent
	{
		public string text;
		public GUIContent(string text) { this.text = text; }
		public static GUIContent none { get { return new GUIContent(""); } }
	}
	public sealed class GUILayoutOption { }

	public class GUI
	{
		internal static List<string> lines = new List<string>(), lastLines = new List<string>();
		internal static HashSet<string> clicks = new HashSet<string>();
		internal static Dictionary<string, float> sliders = new Dictionary<string, float>();
		internal static Stack<string> groups = new Stack<string>();
		static string lastLabel = "";

		public static GUISkin skin;

		internal static void Reset() { lines.Clear(); lastLines = new List<string>(); clicks.Clear(); sliders.Clear(); groups.Clear(); skin = null; }
		internal static void BeginPass() { lines = new List<string>(); lastLabel = ""; }
		internal static void EndPass() { lastLines = lines; clicks.Clear(); }
		internal static void Call(MonoBehaviour b)
		{
			groups.Clear();
			Messages.Call(b, "OnGUI", null);
			if (groups.Count > 0) Debug.LogError("GUI Error: You are pushing more GUIClips than you are popping. Make sure they are balanced (in " + b.GetType().Name + ")");
		}

		internal static void Label(string text) { lines.Add("Label: " + text); lastLabel = text; }
		internal static bool Button(string text) { lines.Add("Button: " + text); return clicks.Remove(text); }
		internal static float Slider(float value, float left, float right)
		{
			if (sliders.TryGetValue(lastLabel, out float set)) value = set;
			value = Mathf.Clamp(value, Math.Min(left, right), Math.Max(left, right));
			lines.Add("Slider: " + lastLabel + " " + value);
			return value;
		}
		internal static void Begin(string group) { groups.Push(group); }
		internal static void End(string group)
		{
			if (groups.Count == 0 || groups.Pop() != group) throw new ArgumentException("End" + group + ": Begin" + group + " must be called first.");
		}

		public static void Label(Rect position, string text) { Label(text); }
		public static bool Button(Rect position, string text) { return Button(text); }
		/// <summary>
		/// The text comes back unchanged, so nothing can be typed here, unlike Unity, whose text
		/// area returns the edited string.
		/// </summary>
		public static string TextArea(Rect position, string text, GUIStyle style) { lines.Add("TextArea: " + text); return text; }
	}

	public class GUILayout
	{
		public static void Label(string text, params GUILayoutOption[] options) { GUI.Label(text); }
		public static void Label(GUIContent content, params GUILayoutOption[] options) { GUI.Label(content.text); }
		public static bool Button(string text, params GUILayoutOption[] options) { return GUI.Button(text); }
		public static bool Button(GUIContent content, params GUILayoutOption[] options) { return GUI.Button(content.text); }
		public static float HorizontalSlider(float value, float leftValue, float rightValue, params GUILayoutOption[] options) { return GUI.Slider(value, leftValue, rightValue); }
		public static void BeginArea(Rect screenRect) { GUI.Begin("Area"); }
		public static void BeginArea(Rect screenRect, GUIContent content, GUIStyle style) { GUI.Begin("Area"); }
		public static void EndArea() { GUI.End("Area"); }
		public static void BeginVertical(params GUILayoutOption[] options) { GUI.Begin("Vertical"); }
		public static void BeginVertical(GUIStyle style, params GUILayoutOption[] options) { GUI.Begin("Vertical"); }
		public static void EndVertical() { GUI.End("Vertical"); }
		public static void BeginHorizontal(params GUILayoutOption[] options) { GUI.Begin("Horizontal"); }
		public static void EndHorizontal() { GUI.End("Horizontal"); }
		/// <summary>
		/// The width is not stored, and layout options change nothing in this stub, unlike Unity.
		/// </summary>
		public static GUILayoutOption Width(float width) { return new GUILayoutOption(); }
		public static GUILayoutOption ExpandWidth(bool expand) { return new GUILayoutOption(); }
		public static GUILayoutOption ExpandHeight(bool expand) { return new GUILayoutOption(); }
	}
}

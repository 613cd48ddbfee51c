// Stand-in for Unity's player loop: the frame order, messages, Invoke, coroutines, destroys and
// level loads, plus Engine, the host's handles that the example and the tests drive.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Invocation> invokes = new List<Invocation>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static List<Object> destroyQueue = new List<Object>();
		internal static bool deferring, inFrame;
		static readonly List<string> sceneNames = new List<string>();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		internal static readonly Dictionary<string, Object> resources = new Dictionary<string, Object>();
		internal static string pendingLevel;

		/// <summary>Debug output and exceptions raised in messages, in order.</summary>
		public static readonly List<string> Logs = new List<string>();
		/// <summary>What GUI and GUILayout drew in the last OnGUI pass.</summary>
		public static List<string> GuiLines { get { return GUI.lastLines; } }
		public static bool QuitCalled { get; internal set; }
		public static string OpenedUrl { get; internal set; }

		public static void Reset(int seed = 1)
		{
			foreach (GameObject go in objects) { go.destroyed = true; foreach (Component c in go.components) c.destroyed = true; }
			objects.Clear(); invokes.Clear(); coroutines.Clear(); destroyQueue.Clear();
			sceneNames.Clear(); scenes.Clear(); resources.Clear(); Logs.Clear();
			pendingLevel = null; deferring = false; QuitCalled = false; OpenedUrl = null;
			Time.Reset(); Input.Reset(); PlayerPrefs.prefs.Clear(); Physics.Reset(); GUI.Reset();
			Application.Reset(); Screen.Reset(); AudioListener.spectrum = new float[0];
			QualitySettings.currentLevel = QualityLevel.Fantastic;
			Random.rng = new System.Random(seed);
		}

		public static void RegisterScene(string name, Action build) { if (!scenes.ContainsKey(name)) sceneNames.Add(name); scenes[name] = build; }
		public static void RegisterResource(string name, Object asset) { resources[name] = asset; }
		/// <summary>Makes a GameObject an asset (a prefab): out of the scene, cloned by Instantiate.</summary>
		public static GameObject Asset(GameObject go)
		{
			go.transform.root.gameObject.asset = true;
			Refresh(go);
			return go;
		}
		/// <summary>Loads a registered scene at once, as the player does at start.</summary>
		public static void Load(string name) { pendingLevel = name; LoadPending(); }

		public static void Frame(float dt = 1f / 60f)
		{
			inFrame = true;
			Time.realtimeSinceStartup += dt;
			Time.deltaTime = dt * Time.timeScale;
			Time.time += Time.deltaTime;
			RunStarts();
			int steps = 0;
			while (Time.fixedTime + Time.fixedDeltaTime <= Time.time && steps < 8)
			{
				steps++;
				Time.fixedTime += Time.fixedDeltaTime;
				Time.inFixedStep = true;
				Broadcast("FixedUpdate");
				Physics.Step(Time.fixedDeltaTime);
				Time.inFixedStep = false;
			}
			// At most eight fixed steps run in one frame, and any fixed time still owed is then
			// dropped; Unity bounds this by Time.maximumDeltaTime rather than by a step count.
			if (steps == 8) Time.fixedTime = Time.time;
			RunStarts();
			Broadcast("Update");
			RunInvokes();
			RunCoroutines();
			Broadcast("LateUpdate");
			foreach (Camera cam in Components<Camera>().Where(c => c.enabled))
				foreach (MonoBehaviour b in cam.gameObject.components.OfType<MonoBehaviour>().Where(b => b.onEnabled).ToArray())
					Messages.Call(b, "OnPreRender", null);
			Renderer.CheckVisibility();
			foreach (AudioSource a in Components<AudioSource>()) a.Advance(dt);
			foreach (ParticleSystem p in Components<ParticleSystem>()) p.age += Time.deltaTime;
			GUI.BeginPass();
			// OnGUI runs once per frame here; Unity calls it several times per frame, for layout,
			// for repaint and once per input event.
			foreach (MonoBehaviour b in Behaviours()) if (b.onEnabled) GUI.Call(b);
			GUI.EndPass();
			ProcessDestroys();
			if (pendingLevel != null) LoadPending();
			Input.EndFrame();
			Time.frameCount++;
			inFrame = false;
		}

		public static void Run(float seconds, float dt = 1f / 60f)
		{
			for (float t = 0; t < seconds - dt / 2; t += dt) Frame(dt);
		}

		// Input, as the devices would give it.
		public static void Press(KeyCode key) { Input.SetKey(key, true); }
		public static void Release(KeyCode key) { Input.SetKey(key, false); }
		public static void PressMouse(int button) { Input.SetMouse(button, true); }
		public static void ReleaseMouse(int button) { Input.SetMouse(button, false); }
		public static void MoveMouse(Vector3 position) { Input.mousePosition = position; }
		public static void Touch(Vector2 position) { Input.BeginTouch(position); }
		/// <summary>Lifts the finger: the touches end, and on phones mouse button 0 is released.</summary>
		public static void Lift() { Input.EndTouches(); }
		public static void Accelerate(Vector3 acceleration) { Input.acceleration = acceleration; }
		public static void Orient(DeviceOrientation orientation) { Input.deviceOrientation = orientation; }
		public static void SetPlatform(RuntimePlatform platform) { Application.platformValue = platform; }
		public static void SetSpectrum(float[] spectrum) { AudioListener.spectrum = spectrum; }
		public static void Click(string buttonText) { GUI.clicks.Add(buttonText); }
		public static void Slide(string label, float value) { GUI.sliders[label] = value; }

		internal static IEnumerable<GameObject> SceneObjects() { return objects.Where(g => !g.destroyed && !g.IsAsset).ToArray(); }
		internal static IEnumerable<T> Components<T>() where T : Component
		{
			return SceneObjects().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToArray();
		}
		internal static IEnumerable<MonoBehaviour> Behaviours() { return Components<MonoBehaviour>(); }

		static void Broadcast(string message)
		{
			foreach (MonoBehaviour b in Behaviours())
				if (b.onEnabled && b.started) Messages.Call(b, message, null);
		}

		static void RunStarts()
		{
			for (int pass = 0; pass < 4; pass++)
			{
				MonoBehaviour[] pending = Behaviours().Where(b => b.onEnabled && !b.started).ToArray();
				if (pending.Length == 0) return;
				foreach (MonoBehaviour b in pending)
				{
					if (!b.onEnabled || b.started) continue;
					b.started = true;
					if (Messages.Run(b, "Start", null) is IEnumerator routine) StartCoroutine(b, routine, null);
				}
			}
		}

		/// <summary>Awake, OnEnable and OnDisable for a GameObject's subtree, after any change of state.</summary>
		internal static void Refresh(GameObject root)
		{
			foreach (GameObject go in root.transform.Subtree())
			{
				foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToArray())
				{
					if (b.destroyed) continue;
					if (go.Live && !b.awoken) { b.awoken = true; Messages.Call(b, "Awake", null); }
					bool live = go.Live && b.m_Enabled && b.awoken;
					if (live && !b.onEnabled) { b.onEnabled = true; Messages.Call(b, "OnEnable", null); }
					else if (!live) Disable(b);
					if (!go.activeInHierarchy)
						foreach (Coroutine c in coroutines.Where(c => c.owner == (object)b)) c.done = true;
				}
			}
		}

		static void Disable(MonoBehaviour b)
		{
			if (b.onEnabled) { b.onEnabled = false; Messages.Call(b, "OnDisable", null); }
		}

		static void RunInvokes()
		{
			foreach (Invocation i in invokes.ToArray())
			{
				int calls = 0;
				while (i.due <= Time.time && invokes.Contains(i) && calls++ < 100)
				{
					if (i.owner.destroyed) { invokes.Remove(i); break; }
					if (i.rate < 0) invokes.Remove(i);
					else i.due += Math.Max(i.rate, 0.0001f);
					if (!Messages.Call(i.owner, i.method, null))
						Debug.LogError("Trying to Invoke method: " + i.owner.GetType().Name + "." + i.method + " couldn't be called.");
				}
			}
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string name)
		{
			Coroutine c = new Coroutine { owner = owner, routine = routine, methodName = name };
			if (!owner.gameObject.activeInHierarchy || owner.gameObject.IsAsset)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
				c.done = true;
				return c;
			}
			coroutines.Add(c);
			c.Step();
			return c;
		}

		static void RunCoroutines()
		{
			foreach (Coroutine c in coroutines.ToArray())
			{
				if (c.done || c.owner.destroyed) { coroutines.Remove(c); continue; }
				if (c.Ready()) c.Step();
				if (c.done) coroutines.Remove(c);
			}
		}

		internal static void ProcessDestroys()
		{
			while (destroyQueue.Count > 0)
			{
				Object o = destroyQueue[0];
				destroyQueue.RemoveAt(0);
				DestroyNow(o);
			}
		}

		static void DestroyNow(Object o)
		{
			if (o.destroyed) return;
			if (o is GameObject go)
			{
				List<GameObject> all = go.transform.Subtree().ToList();
				List<MonoBehaviour> scripts = all.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
				foreach (MonoBehaviour b in scripts) Disable(b);
				foreach (MonoBehaviour b in scripts) if (b.awoken) Messages.Call(b, "OnDestroy", null);
				foreach (GameObject g in all) { g.destroyed = true; foreach (Component c in g.components) c.destroyed = true; objects.Remove(g); }
				if (go.transform.parentT != null) go.transform.parentT.children.Remove(go.transform);
			}
			else if (o is Component c && !(c is Transform))
			{
				if (c is MonoBehaviour b)
				{
					Disable(b);
					if (b.awoken) Messages.Call(b, "OnDestroy", null);
				}
				c.destroyed = true;
				c.gameObject.components.Remove(c);
			}
			else o.destroyed = true;
		}

		static void LoadPending()
		{
			string name = pendingLevel;
			foreach (GameObject root in SceneObjects().Where(g => g.transform.parentT == null && !g.dontDestroy))
				destroyQueue.Add(root);
			ProcessDestroys();
			pendingLevel = null;
			List<GameObject> survivors = SceneObjects().ToList();
			Application.loadedLevelName = name;
			Application.loadedLevel = sceneNames.IndexOf(name);
			// A name with no registered builder still unloads the scene and leaves it empty, with
			// only a log line; Unity logs an error and keeps the current level.
			if (scenes.TryGetValue(name, out Action build))
			{
				deferring = true;
				try { build(); }
				finally { deferring = false; }
			}
			else Debug.Log("Level '" + name + "' is not registered: loading an empty scene.");
			foreach (GameObject root in SceneObjects().Where(g => g.transform.parentT == null)) Refresh(root);
			foreach (GameObject go in survivors.Where(g => g.activeInHierarchy))
				foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().Where(b => b.onEnabled).ToArray())
					Messages.Call(b, "OnLevelWasLoaded", Application.loadedLevel);
		}

		internal static void RequestLoad(string name) { pendingLevel = name; }
		internal static string SceneName(int index) { return index >= 0 && index < sceneNames.Count ? sceneNames[index] : "#" + index; }
	}

	internal class Invocation
	{
		public MonoBehaviour owner; public string method; public float due; public float rate;
		public Invocation(MonoBehaviour owner, string method, float due, float rate) { this.owner = owner; this.method = method; this.due = due; this.rate = rate; }
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner; internal IEnumerator routine; internal string methodName;
		internal bool done;
		object waiting; float resumeTime; int yieldFrame;

		internal bool Ready()
		{
			if (waiting is WaitForSeconds) return Time.time >= resumeTime;
			if (waiting is Coroutine c) return c.done;
			return Time.frameCount > yieldFrame;
		}

		internal void Step()
		{
			bool more;
			try { more = !done && routine.MoveNext(); }
			catch (Exception e) { Messages.Report(owner, e); more = false; }
			if (!more) { done = true; return; }
			waiting = routine.Current;
			yieldFrame = Engine.inFrame ? Time.frameCount : Time.frameCount - 1;
			if (waiting is WaitForSeconds w) resumeTime = Time.time + w.seconds;
		}
	}

	/// <summary>Finds and calls a script's methods by name, any access level, base classes too.</summary>
	internal static class Messages
	{
		static readonly Dictionary<(Type, string), MethodInfo[]> cache = new Dictionary<(Type, string), MethodInfo[]>();

		static MethodInfo[] Find(Type type, string name)
		{
			if (cache.TryGetValue((type, name), out MethodInfo[] found)) return found;
			List<MethodInfo> list = new List<MethodInfo>();
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				list.AddRange(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where(m => m.Name == name && m.GetParameters().Length <= 1 && !list.Any(l => l.GetBaseDefinition() == m.GetBaseDefinition())));
			return cache[(type, name)] = list.ToArray();
		}

		/// <summary>Calls the method; false when the script has none of that name.</summary>
		internal static bool Call(MonoBehaviour b, string name, object arg)
		{
			MethodInfo[] methods = Find(b.GetType(), name);
			if (methods.Length == 0) return false;
			if (Run(b, name, arg) is IEnumerator routine && b.gameObject.activeInHierarchy) Engine.StartCoroutine(b, routine, null);
			return true;
		}

		internal static object Run(MonoBehaviour b, string name, object arg)
		{
			MethodInfo[] methods = Find(b.GetType(), name);
			MethodInfo m = methods.FirstOrDefault(x => x.GetParameters().Length == (arg == null ? 0 : 1)) ?? methods.FirstOrDefault();
			if (m == null) return null;
			try
			{
				if (m.GetParameters().Length == 0) return m.Invoke(b, null);
				Type p = m.GetParameters()[0].ParameterType;
				object value = arg == null || p.IsInstanceOfType(arg) ? arg : Convert.ChangeType(arg, p);
				return m.Invoke(b, new[] { value });
			}
			catch (TargetInvocationException e) { Report(b, e.InnerException); }
			catch (ArgumentException e) { Report(b, e); }
			catch (InvalidCastException e) { Report(b, e); }
			return null;
		}

		internal static void Report(MonoBehaviour b, Exception e)
		{
			Debug.LogError(e.GetType().Name + ": " + e.Message + " (in " + b.GetType().Name + ")");
		}
	}

	/// <summary>Instantiate: deep copy of a GameObject hierarchy with its serialised fields.</summary>
	internal static class Cloner
	{
		internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			if (!original) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = CopyTree(source, null, map);
			foreach (KeyValuePair<Object, Object> pair in map.ToArray())
				if (pair.Key is Component c && !(c is Transform)) CopyFields(c, (Component)pair.Value, map);
			copy.name = source.name + "(Clone)";
			copy.transform.position = position ?? source.transform.position;
			copy.transform.rotation = rotation ?? source.transform.rotation;
			copy.transform.localScale = source.transform.localScale;
			Engine.Refresh(copy);
			return original is GameObject ? copy : map[original];
		}

		static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(source.name) { tag = source.tag, layer = source.layer };
			copy.activeSelfValue = source.activeSelfValue;
			map[source] = copy;
			map[source.transform] = copy.transform;
			Transform t = copy.transform;
			if (parent != null) { t.parentT = parent; parent.children.Add(t); }
			t.localPos = source.transform.localPos; t.localRot = source.transform.localRot; t.localScl = source.transform.localScl;
			foreach (Component c in source.components.Where(c => !(c is Transform) && !c.destroyed))
			{
				Component cc = Create(c.GetType());
				copy.Attach(cc);
				map[c] = cc;
			}
			foreach (Transform child in source.transform.children.ToArray()) CopyTree(child.gameObject, t, map);
			return copy;
		}

		/// <summary>A new component; as Unity's serialiser does, a script's null strings, arrays and lists start empty.</summary>
		internal static Component Create(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			if (c is MonoBehaviour)
				foreach (FieldInfo f in Serialized(type).Where(f => f.GetValue(c) == null))
				{
					if (f.FieldType == typeof(string)) f.SetValue(c, "");
					else if (f.FieldType.IsArray) f.SetValue(c, Array.CreateInstance(f.FieldType.GetElementType(), 0));
					else if (f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(c, Activator.CreateInstance(f.FieldType));
				}
			return c;
		}

		static IEnumerable<FieldInfo> Serialized(Type type)
		{
			for (Type t = type; t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if ((f.IsPublic && !f.IsDefined(typeof(NonSerializedAttribute), false)) || f.IsDefined(typeof(SerializeField), false)) yield return f;
		}

		static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			foreach (FieldInfo f in Serialized(from.GetType())) f.SetValue(to, Map(f.GetValue(from), map));
		}

		static object Map(object value, Dictionary<Object, Object> map)
		{
			if (value is Object o) return map.TryGetValue(o, out Object m) ? m : o;
			if (value is Array a)
			{
				Array copy = (Array)a.Clone();
				for (int i = 0; i < a.Length; i++) copy.SetValue(Map(a.GetValue(i), map), i);
				return copy;
			}
			if (value is IList list && value.GetType().IsGenericType)
			{
				IList copy = (IList)Activator.CreateInstance(value.GetType());
				foreach (object item in list) copy.Add(Map(item, map));
				return copy;
			}
			// Any other value, a plain serialisable class included, is shared with the original by
			// reference, whereas Unity's Instantiate gives the clone its own copy.
			return value;
		}
	}
}

// Stand-in for Unity's rendering, recorded and not drawn: Camera, Renderer, Material, TextMesh,
// GUIText, LineRenderer, Animation, ParticleSystem, QualitySettings.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float fieldOfView = 60;

		public static Camera main
		{
			get { return Engine.Components<Camera>().FirstOrDefault(c => c.enabled && c.tag == "MainCamera"); }
		}

		float Scale { get { return Mathf.Sin(fieldOfView * Mathf.Deg2Rad / 2) / Mathf.Cos(fieldOfView * Mathf.Deg2Rad / 2) / (Screen.height / 2f); } }

		public Ray ScreenPointToRay(Vector3 position)
		{
			Vector3 local = new Vector3((position.x - Screen.width / 2f) * Scale, (position.y - Screen.height / 2f) * Scale, 1);
			return new Ray(transform.position, transform.rotation * local);
		}
		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			Vector3 local = new Vector3((position.x - Screen.width / 2f) * Scale * position.z, (position.y - Screen.height / 2f) * Scale * position.z, position.z);
			return transform.position + transform.rotation * local;
		}
		internal bool Sees(Vector3 point)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (point - transform.position);
			if (local.z <= 0) return false;
			float x = local.x / local.z / Scale, y = local.y / local.z / Scale;
			return System.Math.Abs(x) <= Screen.width / 2f && System.Math.Abs(y) <= Screen.height / 2f;
		}
	}

	public class Material : Object
	{
		Dictionary<string, Color> colors = new Dictionary<string, Color>();
		internal Material Copy() { return new Material { colors = new Dictionary<string, Color>(colors) }; }
		public void SetColor(string propertyName, Color color) { colors[propertyName] = color; }
		public Color GetColor(string propertyName) { return colors.TryGetValue(propertyName, out Color c) ? c : default(Color); }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		[SerializeField] internal Material sharedMaterial;
		bool instanced;
		internal bool wasVisible;

		/// <summary>One material per renderer, made on first use.</summary>
		public Material material
		{
			get
			{
				if (!instanced) { sharedMaterial = sharedMaterial ? sharedMaterial.Copy() : new Material(); instanced = true; }
				return sharedMaterial;
			}
			set { sharedMaterial = value; instanced = true; }
		}

		internal static void CheckVisibility()
		{
			Camera[] cameras = Engine.Components<Camera>().Where(c => c.enabled).ToArray();
			foreach (Renderer r in Engine.Components<Renderer>())
			{
				// Only the renderer's transform position is tested, not its bounds as in Unity,
				// and only OnBecameInvisible is sent, while Unity also sends OnBecameVisible.
				bool visible = r.enabled && cameras.Any(c => c.Sees(r.transform.position));
				if (r.wasVisible && !visible) r.gameObject.SendMessage("OnBecameInvisible", SendMessageOptions.DontRequireReceiver);
				r.wasVisible = visible;
			}
		}
	}

	public class LineRenderer : Renderer
	{
		public int VertexCount { get { return positions.Count; } }
		public float StartWidth { get; private set; }
		public List<Vector3> positions = new List<Vector3>();
		public void SetVertexCount(int count) { positions = Enumerable.Repeat(Vector3.zero, count).ToList(); }
		/// <summary>
		/// The end width is ignored, while Unity keeps both widths.
		/// </summary>
		public void SetWidth(float start, float end) { StartWidth = start; }
		public void SetPosition(int index, Vector3 position) { positions[index] = position; }
	}

	public class TextMesh : Component { public string text = ""; }
	public class GUIText : Behaviour { public string text = ""; }

	public class AnimationClip : Object { }

	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationClip> clips = new Dictionary<string, AnimationClip>();
		/// <summary>The clip playing, and what is queued after it.</summary>
		public string Playing { get; private set; }
		public readonly List<string> Queued = new List<string>();

		public void AddClip(AnimationClip clip, string newName) { clips[newName] = clip; }
		/// <summary>
		/// Play returns true without checking for a clip of that name, where Unity returns false if
		/// it cannot play one; Rewind below does nothing.
		/// </summary>
		public bool Play(string animation) { Playing = animation; Queued.Clear(); return true; }
		public void PlayQueued(string animation) { if (Playing == null) Playing = animation; else Queued.Add(animation); }
		public void Rewind(string name) { }
	}

	public class ParticleSystem : Component
	{
		public Color startColor = Color.white;
		public float duration = 5;
		public bool loop;
		internal float age;
		public bool IsAlive() { return loop || age < duration; }
	}

	public enum QualityLevel { Fastest, Fast, Simple, Good, Beautiful, Fantastic }

	public static class QualitySettings
	{
		public static QualityLevel currentLevel = QualityLevel.Fantastic;
	}
}

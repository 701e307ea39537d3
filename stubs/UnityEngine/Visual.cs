// Stand-in for the Unity engine's cameras, renderers, sprites, textures, text meshes, particles, animation, audio, colliders and physics: they keep their values and do nothing else (nothing is drawn, played or hit).
using System;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float depth { get; set; }
		public float orthographicSize { get; set; } = 1f;
		public int cullingMask { get; set; } = -1;

		/// <summary>The enabled Camera on the first active object tagged "MainCamera", or null.</summary>
		public static Camera main
		{
			get
			{
				foreach (GameObject go in World.s_Objects)
				{
					if (go.m_Destroyed || go.tag != "MainCamera" || !go.activeInHierarchy) continue;
					Camera cam = go.GetComponent<Camera>();
					if (cam != null && cam.enabled) return cam;
				}
				return null;
			}
		}
	}

	public class Renderer : Component
	{
		public bool enabled { get; set; } = true;
		public string sortingLayerName { get; set; } = "Default";
		public int sortingOrder { get; set; }
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite { get; set; }
		public Color color { get; set; } = Color.white;
	}

	public class Texture : Object
	{
		public virtual int width { get; set; }
		public virtual int height { get; set; }
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }

		/// <summary>A texture asset: text whose first line is "texture &lt;width&gt; &lt;height&gt;".</summary>
		internal static Texture2D FromHeader(string name, string text)
		{
			string[] parts = text.TrimStart().Split(new[] { ' ', '\t', '\n', '\r' }, StringSplitOptions.RemoveEmptyEntries);
			int w = parts.Length > 1 && int.TryParse(parts[1], out int pw) ? pw : 1;
			int h = parts.Length > 2 && int.TryParse(parts[2], out int ph) ? ph : 1;
			return new Texture2D(w, h) { name = name };
		}
	}

	public class Sprite : Object
	{
		public Texture2D texture { get; private set; }
		public Rect rect { get; private set; }
		public Vector2 pivot { get; private set; }

		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
		{
			if (texture == null) throw new ArgumentNullException(nameof(texture));
			return new Sprite { texture = texture, rect = rect, pivot = pivot, name = texture.name };
		}
	}

	public class TextMesh : Component
	{
		public string text { get; set; } = "";
		public Color color { get; set; } = Color.white;
	}

	/// <summary>Emits nothing: a system is never alive, so effects that wait for the end of their particles end at once.</summary>
	public class ParticleSystem : Component
	{
		public Color startColor { get; set; } = Color.white;
		public float startSize { get; set; } = 1f;
		public float emissionRate { get; set; } = 10f;
		public bool enableEmission { get; set; } = true;
		public float playbackSpeed { get; set; } = 1f;
		public bool isPlaying { get; private set; }

		public void Play() { Play(true); }
		public void Play(bool withChildren) { isPlaying = true; }
		public void Stop() { Stop(true); }
		public void Stop(bool withChildren) { isPlaying = false; }
		public bool IsAlive() { return IsAlive(true); }
		public bool IsAlive(bool withChildren) { return false; }
	}

	public class Animation : Behaviour
	{
		public bool Play() { return true; }
		public bool Play(string animation) { return true; }
		public void PlayQueued(string animation) { }
		public void Rewind() { }
		public void Rewind(string name) { }
		public void Sample() { }
		public void Stop() { }
		public void Stop(string name) { }
	}

	/// <summary>Every state counts as played to its end (normalizedTime 1).</summary>
	public class Animator : Behaviour
	{
		public void Play(string stateName) { }
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo { m_NormalizedTime = 1f }; }
	}

	public struct AnimatorStateInfo
	{
		internal float m_NormalizedTime;
		public float normalizedTime { get { return m_NormalizedTime; } }
	}

	public class AudioSource : Behaviour
	{
		public float volume { get; set; } = 1f;
	}

	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class BoxCollider : Collider
	{
		public Vector3 center { get; set; }
		public Vector3 size { get; set; } = Vector3.one;
	}

	public class MeshCollider : Collider { }

	public struct RaycastHit
	{
		public Vector3 point { get; set; }
	}

	/// <summary>There is no physics scene: a ray hits nothing.</summary>
	public static class Physics
	{
		public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance = Mathf.Infinity) { return false; }
	}
}

// Stand-in for Unity's rendering, animation and audio: renderers, sprites, materials, particle
// systems, Animator and AudioSource keep what is set and record what is played; nothing is drawn
// or heard. Animation events reach the game from the host through SendMessage.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : Object { public int width = 256, height = 256; }
	public class Texture2D : Texture { public Texture2D() { } public Texture2D(int w, int h) { width = w; height = h; } }

	public class Material : Object
	{
		public Color color = Color.white;
		public Material() { }
		public Material(Material source) { name = source.name; color = source.color; }
	}

	public class Sprite : Object
	{
		public Texture2D texture;
		public Rect rect;
		/// <summary>
		/// Pivot and pixels per unit are ignored here: bounds always sit centred on the origin at
		/// 100 pixels per unit, while Unity places them by the sprite's pivot and pixelsPerUnit.
		/// </summary>
		public Bounds bounds { get { return new Bounds(Vector3.zero, new Vector3(rect.width / 100f, rect.height / 100f, 0)); } }
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
		{
			return new Sprite { texture = texture, rect = rect, name = texture != null ? texture.name : "sprite" };
		}
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit) { return Create(texture, rect, pivot); }
	}

	public class Renderer : Component, ICloneFixup
	{
		void ICloneFixup.AfterClone(Func<object, object> remap) { if (instance != null) instance = new Material(instance); }
		public bool enabled = true;
		public Material sharedMaterial = new Material { name = "Default" };
		Material instance;
		public int sortingOrder;
		public string sortingLayerName = "Default";
		public Material material
		{
			get { if (instance == null) instance = new Material(sharedMaterial); return instance; }
			set { instance = value; sharedMaterial = value; }
		}
		/// <summary>Like Unity, the renderer of an inactive object in the scene has empty bounds.</summary>
		public Bounds bounds { get { return gameObject.isPrefab || gameObject.activeInHierarchy ? new Bounds(transform.position, Vector3.Scale(Extent(), transform.lossyScale)) : new Bounds(Vector3.zero, Vector3.zero); } }
		internal virtual Vector3 Extent() { return Vector3.one; }
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
		internal override Vector3 Extent() { return sprite != null && sprite.rect.width > 0 ? sprite.bounds.size : Vector3.one; }
	}

	public class LineRenderer : Renderer
	{
		public int positionCount;
		public float startWidth, endWidth;
		public Color startColor, endColor;
		public Vector3[] positions = new Vector3[0];
		public bool useWorldSpace = true;
		public void SetVertexCount(int n) { positionCount = n; Array.Resize(ref positions, n); }
		public void SetPosition(int i, Vector3 p) { if (i >= positions.Length) SetVertexCount(i + 1); positions[i] = p; }
		public void SetPositions(Vector3[] ps) { positions = (Vector3[])ps.Clone(); positionCount = ps.Length; }
		public void SetWidth(float a, float b) { startWidth = a; endWidth = b; }
		public void SetColors(Color a, Color b) { startColor = a; endColor = b; }
	}

	public sealed class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }
		readonly EmissionModule emissionModule = new EmissionModule();
		public EmissionModule emission { get { return emissionModule; } }
		/// <summary>
		/// withChildren is ignored in this stub; in Unity, Play and Stop with true also act on
		/// child particle systems.
		/// </summary>
		public void Play(bool withChildren = true) { isPlaying = true; Engine.Record("ParticleSystem.Play " + name); }
		public void Stop(bool withChildren = true) { isPlaying = false; }

		public struct MinMaxCurve
		{
			public float constant;
			public MinMaxCurve(float constant) { this.constant = constant; }
			public static implicit operator MinMaxCurve(float f) { return new MinMaxCurve(f); }
		}
		public class EmissionModule
		{
			public bool enabled = true;
			public MinMaxCurve rateOverTime = 10f;
			public MinMaxCurve rate { get { return rateOverTime; } set { rateOverTime = value; } }
		}
	}

	public class AnimationClip : Object { public float length = 1f; public float frameRate = 60f; }
	public class RuntimeAnimatorController : Object { public AnimationClip[] animationClips = new AnimationClip[0]; }
	public sealed class Animator : Behaviour
	{
		public float speed = 1f;
		public RuntimeAnimatorController runtimeAnimatorController = new RuntimeAnimatorController();
		public string CurrentState = "";
		public float NormalizedTime;
		/// <summary>
		/// The layer argument is ignored here, unlike Unity.
		/// </summary>
		public void Play(string state, int layer = -1, float normalizedTime = 0f) { CurrentState = state; NormalizedTime = normalizedTime; Engine.Record("Animator.Play " + name + " " + state + (normalizedTime != 0f ? " " + normalizedTime : "")); }
	}

	public sealed class AudioClip : Object { public float length = 1f; }

	public sealed class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public bool loop;
		public Audio.AudioMixerGroup outputAudioMixerGroup;
		bool playing;
		float since, left;
		/// <summary>A clip that doesn't loop ends after its length of real time played.</summary>
		public bool isPlaying { get { return playing && clip != null && (loop || Time.unscaledTime - since < left); } }
		public void Play() { playing = true; since = Time.unscaledTime; left = clip != null ? clip.length : 0; Engine.Record("AudioSource.Play " + (clip != null ? clip.name : "null") + ""); }
		public void Stop() { playing = false; }
		public void Pause() { if (playing) left -= Time.unscaledTime - since; playing = false; Engine.Record("AudioSource.Pause " + (clip != null ? clip.name : "null")); }
		public void UnPause() { playing = true; since = Time.unscaledTime; Engine.Record("AudioSource.UnPause " + (clip != null ? clip.name : "null")); }
	}
}

namespace UnityEngine.Audio
{
	public class AudioMixerGroup : Object { }
	public class AudioMixer : Object
	{
		readonly Dictionary<string, AudioMixerGroup> groups = new Dictionary<string, AudioMixerGroup>();
		readonly Dictionary<string, float> floats = new Dictionary<string, float>();
		/// <summary>
		/// Any path gets a group, made on first request, whereas Unity returns only existing
		/// matching groups and can return an empty array.
		/// </summary>
		public AudioMixerGroup[] FindMatchingGroups(string path)
		{
			AudioMixerGroup g;
			if (!groups.TryGetValue(path, out g)) groups[path] = g = new AudioMixerGroup { name = path };
			return new[] { g };
		}
		/// <summary>
		/// This stub always returns true; Unity returns false when no exposed parameter has that
		/// name.
		/// </summary>
		public bool SetFloat(string n, float v) { floats[n] = v; Engine.Record("AudioMixer.SetFloat " + n + " " + v); return true; }
	}
}

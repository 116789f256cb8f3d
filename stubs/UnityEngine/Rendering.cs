// Stand-in for the game engine (UnityEngine): renderers, materials, textures, lights, particles and audio - data holders, nothing drawn or heard
// (a played clip is printed by name through the host log).
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : Object
	{
		public int width, height;
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class Material : Object
	{
		Dictionary<string, Color> colors = new Dictionary<string, Color>();
		public Texture mainTexture;

		public Material() { }
		public Material(Material source)
		{
			name = source.name;
			colors = new Dictionary<string, Color>(source.colors);
			mainTexture = source.mainTexture;
		}

		public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
		public void SetColor(string property, Color value) { colors[property] = value; }
		public Color GetColor(string property) { return colors.TryGetValue(property, out Color c) ? c : Color.white; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		Material _material;
		bool instanced;

		public Material sharedMaterial { get { return _material; } set { _material = value; instanced = false; } }

		// Reading material gives this renderer its own copy (once), as the engine does.
		public Material material
		{
			get { Instance(); return _material; }
			set { _material = value; instanced = true; }
		}

		void Instance()
		{
			if (instanced) return;
			instanced = true;
			if (_material != null) _material = new Material(_material) { name = _material.name + " (Instance)" };
		}

		internal override void OnCloned()
		{
			instanced = false;
		}
	}

	public class MeshRenderer : Renderer { }

	public class SkinnedMeshRenderer : Renderer
	{
		Dictionary<int, float> blendShapes = new Dictionary<int, float>();

		public void SetBlendShapeWeight(int index, float value) { blendShapes[index] = value; }
		public float GetBlendShapeWeight(int index) { return blendShapes.TryGetValue(index, out float v) ? v : 0f; }

		internal override void OnCloned()
		{
			base.OnCloned();
			blendShapes = new Dictionary<int, float>(blendShapes);
		}
	}

	public class Light : Behaviour
	{
		public float intensity = 1f;
		public Color color = Color.white;
		public float range = 10f;
	}

	public static class RenderSettings
	{
		public static Color ambientLight = new Color(0.2f, 0.2f, 0.2f, 1f);
	}

	// Plays for its duration (scaled time) unless it loops.
	public class ParticleSystem : Component
	{
		public float duration = 5f;
		public bool loop = true;
		bool playing;
		float startedAt;

		public bool isPlaying { get { return playing && (loop || Time.time - startedAt < duration); } }

		public void Play() { playing = true; startedAt = Time.time; }
		public void Stop() { playing = false; }
	}

	public class AudioClip : Object
	{
		public float length;
	}

	// Plays for the clip's length (real time, pitch 1) unless it loops; each played clip is printed as "[sound] Name".
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public bool loop;
		bool playing;
		float startedAt;

		public bool isPlaying
		{
			get { return playing && clip != null && (loop || Time.realtimeSinceStartup - startedAt < clip.length); }
		}

		public void Play()
		{
			playing = true;
			startedAt = Time.realtimeSinceStartup;
			if (clip != null) EngineHost.Log("[sound] " + clip.name);
		}

		public void PlayOneShot(AudioClip clip) { PlayOneShot(clip, 1f); }
		public void PlayOneShot(AudioClip clip, float volumeScale) { EngineHost.Log("[sound] " + clip.name); }

		public void Stop() { playing = false; }
	}
}

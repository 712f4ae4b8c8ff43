// Stand-in for the Unity engine's output devices (UnityEngine): sound, particles, renderers and
// colliders. Nothing is heard or drawn; sounds and particles print what they do.
using System.Collections.Generic;

namespace UnityEngine
{
	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;

		public void Play()
		{
			// Where Unity would play the clip, this only logs its name, or nothing for a null
			// clip, and adds (muted) only when AudioListener.volume is exactly 0, text the tests
			// match on.
			Debug.Log(name + " plays " + (clip == null ? "nothing" : clip.name) + (AudioListener.volume == 0 ? " (muted)" : ""));
		}

		public void Stop()
		{
			Debug.Log(name + " stops");
		}

		public void Pause()
		{
			Debug.Log(name + " pauses " + (clip == null ? "nothing" : clip.name));
		}
	}

	public static class AudioListener
	{
		static float volumeField = 1;

		public static float volume
		{
			get { return volumeField; }
			set {
				volumeField = value;
				Debug.Log("Volume " + value);
			}
		}
	}

	public class ParticleSystem : Component
	{
		public void Play()
		{
			Debug.Log(name + " particles play");
		}

		public void Clear()
		{
			Debug.Log(name + " particles clear");
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class Renderer : Component
	{
		public Material[] materials = { new Material() };

		public Material material
		{
			get { return materials[0]; }
		}
	}

	public class Material
	{
		Dictionary<string, Color> colors = new Dictionary<string, Color>();
		Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();

		public Color color
		{
			get {
				Color c;
				return colors.TryGetValue("_Color", out c) ? c : new Color(1, 1, 1, 1);
			}
			set { SetColor("_Color", value); }
		}

		public void SetColor(string propertyName, Color value)
		{
			colors[propertyName] = value;
		}

		public void SetTextureOffset(string propertyName, Vector2 offset)
		{
			offsets[propertyName] = offset;
		}
	}
}

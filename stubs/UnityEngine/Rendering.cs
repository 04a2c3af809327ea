// Stands in for the engine's cameras, audio, particles, lights and rendering: values are kept, nothing is drawn or heard.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;
		public float orthographicSize = 5f;

		/// <summary>The enabled camera tagged MainCamera.</summary>
		public static Camera main
		{
			get
			{
				foreach (GameObject go in Engine.scene)
				{
					if (go.tag != "MainCamera" || !go.activeInHierarchy) continue;
					Camera c = go.GetComponent<Camera>();
					if (c != null && c.enabled) return c;
				}
				return null;
			}
		}
		public float aspect { get { return (float)Screen.width / Screen.height; } }
		/// <summary>A pinhole ray through the viewport point (0..1 each way).</summary>
		public Ray ViewportPointToRay(Vector3 p)
		{
			float h = Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
			Vector3 local = new Vector3((p.x * 2f - 1f) * h * aspect, (p.y * 2f - 1f) * h, 1f);
			// The ray starts at the camera position and ignores p.z, where Unity starts it on the
			// near clip plane.
			return new Ray(transform.position, transform.rotation * local);
		}
		public Ray ScreenPointToRay(Vector3 p) { return ViewportPointToRay(new Vector3(p.x / Screen.width, p.y / Screen.height, 0f)); }
	}

	public class AudioClip : Object { public float length = 1f; public AudioClip() { name = "clip"; } public AudioClip(string name, float length) { this.name = name; this.length = length; } }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float pitch = 1f;
		public void Play() { Record(clip); }
		public void PlayOneShot(AudioClip c, float volumeScale) { Record(c); }
		public static void PlayClipAtPoint(AudioClip c, Vector3 position) { Record(c); }
		static void Record(AudioClip c) { Engine.Records.Add("Sound " + (c != null ? c.name : "none")); }
	}

	public class AudioListener : Behaviour { public static bool pause; }

	public class ParticleSystem : Component
	{
		public struct Particle { public Vector3 velocity; }
		public float startSize = 1f;
		public float startSpeed = 5f;
		public bool playOnAwake = true;
		[NonSerialized] bool? playing;
		[NonSerialized] Particle[] particles = new Particle[0];
		public int particleCount { get { return particles.Length; } }
		/// <summary>Follows playOnAwake until Play or Pause is called.</summary>
		public bool isPlaying { get { return playing ?? playOnAwake; } }
		public void Play() { playing = true; }
		public void Pause() { playing = false; }
		public int GetParticles(Particle[] into) { int n = Math.Min(into.Length, particles.Length); Array.Copy(particles, into, n); return n; }
		public void SetParticles(Particle[] from, int size) { particles = new Particle[size]; Array.Copy(from, particles, size); }
	}

	public class Light : Behaviour { public float intensity = 1f; }

	public class Shader : Object
	{
		public bool isSupported = true;
	}

	public class Material : Object
	{
		public Shader shader;
		public Texture mainTexture;
		[NonSerialized] Dictionary<string, object> properties = new Dictionary<string, object>();
		public Material(Shader shader) { this.shader = shader; name = shader != null ? shader.name : "material"; }
		public void SetTexture(string propertyName, Texture value) { if (propertyName == "_MainTex") mainTexture = value; properties[propertyName] = value; }
		public Texture GetTexture(string propertyName) { object v; return properties.TryGetValue(propertyName, out v) ? v as Texture : null; }
		public void SetFloat(string propertyName, float value) { properties[propertyName] = value; }
		public float GetFloat(string propertyName) { object v; return properties.TryGetValue(propertyName, out v) && v is float f ? f : 0f; }
		public void SetVector(string propertyName, Vector4 value) { properties[propertyName] = value; }
		public Vector4 GetVector(string propertyName) { object v; return properties.TryGetValue(propertyName, out v) && v is Vector4 f ? f : new Vector4(); }
	}

	public struct Vector4
	{
		public float x, y, z, w;
		public Vector4(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
	}

	public class Renderer : Component
	{
		/// <summary>
		/// The first use makes a blank material with no shader, where Unity copies the renderer's
		/// shared material.
		/// </summary>
		[NonSerialized] Material own;
		/// <summary>The renderer's own material, made on first use.</summary>
		public Material material { get { if (own == null) own = new Material((Shader)null); return own; } }
	}
	public class MeshRenderer : Renderer { }

	public class Texture : Object { public int width = 1, height = 1; }
	public class Texture2D : Texture
	{
		Color[] pixels;
		public Texture2D(int width, int height) { this.width = width; this.height = height; pixels = new Color[width * height]; }
		/// <summary>
		/// An x past the width lands on the next row and points outside the image throw, where
		/// Unity clamps or repeats them by wrap mode.
		/// </summary>
		public void SetPixel(int x, int y, Color c) { pixels[y * width + x] = c; }
		public Color[] GetPixels() { return (Color[])pixels.Clone(); }
	}
	public class RenderTexture : Texture
	{
		public RenderTexture(int width, int height, int depth) { this.width = width; this.height = height; }
	}

	public static class Graphics
	{
		public static void Blit(Texture source, RenderTexture dest, Material mat) { Engine.Records.Add("Blit " + (mat != null ? mat.name : "")); }
	}

	public static class RenderSettings
	{
		public static Material skybox;
		public static Color ambientSkyColor;
	}

	public class Sprite : Object { }
	public class Font : Object { }

	public class GUITexture : Behaviour
	{
		public Texture texture;
		public Rect pixelInset;
	}
}

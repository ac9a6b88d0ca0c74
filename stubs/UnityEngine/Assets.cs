// The Unity engine's stand-in: textures, materials, meshes, audio and the other components the scripts touch. Nothing is drawn or heard.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TextureFormat { ARGB32 = 5 }

	public class Texture : Object
	{
		public virtual int width { get; set; }
		public virtual int height { get; set; }
	}

	public class Texture2D : Texture
	{
		Color[] pixels;

		public Texture2D(int width, int height) : this(width, height, TextureFormat.ARGB32, true) { }
		public Texture2D(int width, int height, TextureFormat format, bool mipChain)
		{
			base.width = width;
			base.height = height;
			pixels = new Color[width * height];
		}
		public override int width { get { return base.width; } set { } }
		public override int height { get { return base.height; } set { } }

		public Color GetPixel(int x, int y) { return pixels[Mathf.Clamp(y, 0, height - 1) * width + Mathf.Clamp(x, 0, width - 1)]; }
		public void SetPixel(int x, int y, Color color) { if (x >= 0 && y >= 0 && x < width && y < height) pixels[y * width + x] = color; }
		public Color[] GetPixels() { return (Color[])pixels.Clone(); }
		public void SetPixels(Color[] colors) { Array.Copy(colors, pixels, pixels.Length); }
		/// <summary>Sends the pixels to the graphics card, which the stand-in has not.</summary>
		public void Apply() { }

		/// <summary>Copies the screen into the texture; the stand-in renders nothing, so the screen is blank white.</summary>
		public void ReadPixels(Rect source, int destX, int destY)
		{
			for (int y = 0; y < (int)source.height; y++)
				for (int x = 0; x < (int)source.width; x++)
					SetPixel(destX + x, destY + y, Color.white);
		}

		internal override Object CloneObject(Transform parent)
		{
			var copy = new Texture2D(width, height) { name = name + "(Clone)" };
			copy.SetPixels(pixels);
			return copy;
		}
	}

	public class Sprite : Object { }

	public class Material : Object
	{
		public Texture mainTexture;
		public Color color = Color.white;
		public Material(Material source) { mainTexture = source.mainTexture; color = source.color; name = source.name; }
		public Material() { }
	}

	public class Renderer : Component
	{
		Material sharedMat;
		bool instanced;
		public bool enabled = true;
		public Material sharedMaterial { get { return sharedMat; } set { sharedMat = value; instanced = false; } }
		/// <summary>As in Unity, the first read gives the renderer its own copy of the material, also of one set here.</summary>
		public Material material
		{
			get
			{
				if (!instanced && sharedMat != null) { sharedMat = new Material(sharedMat); instanced = true; }
				return sharedMat;
			}
			set { sharedMaterial = value; }
		}
	}
	public class MeshRenderer : Renderer { }
	public class ParticleRenderer : Renderer { }

	public class Mesh : Object
	{
		public Vector3[] vertices = new Vector3[0];
		public Vector3[] normals = new Vector3[0];
		public Vector2[] uv = new Vector2[0];
		public int[] triangles = new int[0];
		public Vector4[] tangents = new Vector4[0];
		public int vertexCount { get { return vertices.Length; } }
	}

	public class Collider : Component { public bool enabled = true; }
	public class BoxCollider : Collider { }

	/// <summary>The legacy particle emitter: emit switches continuous emission, Emit bursts once.</summary>
	public class ParticleEmitter : Component
	{
		public bool emit = true;
		public bool enabled = true;
		public int particleCount { get; private set; }
		public void Emit() { particleCount++; }
		public void Emit(int count) { particleCount += count; }
	}

	public class Animation : Behaviour
	{
		public bool isPlaying { get; private set; }
		public bool Play() { isPlaying = true; return true; }
		public bool Play(string animation) { return Play(); }
		public void Stop() { isPlaying = false; }
	}

	public class GUITexture : Behaviour { public Texture texture; public Rect pixelInset; }
	public class GUIText : Behaviour { public string text; public Vector2 pixelOffset; public int fontSize; }

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool mute;
		public float volume = 1f;
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = clip != null; }
		public void Stop() { isPlaying = false; }
		public void PlayOneShot(AudioClip oneShot) { }
	}

	public static class AudioListener
	{
		public static float volume = 1f;
	}

	/// <summary>The art is missing: each path gives a blank placeholder named after its last segment (the same one for the same path).</summary>
	public static class Resources
	{
		internal static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

		public static Object Load(string path) { return Load(path, typeof(Texture2D)); }
		public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }
		public static Object Load(string path, Type systemTypeInstance)
		{
			string last = path.Substring(path.LastIndexOf('/') + 1);
			if (last.Length == 0) return null;
			Type type = systemTypeInstance == typeof(Texture) || systemTypeInstance == typeof(Object) ? typeof(Texture2D) : systemTypeInstance;
			string key = type.Name + ":" + path;
			if (!loaded.TryGetValue(key, out Object asset) || !asset)
			{
				asset = type == typeof(Texture2D) ? new Texture2D(64, 64) : (Object)Activator.CreateInstance(type, true);
				asset.name = last;
				loaded[key] = asset;
			}
			return asset;
		}
	}
}

// Stand-in for the Unity engine: the device as the host reports it, saved values, input, maths and rendering.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum ScreenOrientation { Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight }

	public enum KeyCode { R }

	public struct Resolution { }

	public static class Screen
	{
		public static int width { get; set; }
		public static int height { get; set; }
		public static ScreenOrientation orientation { get; set; }
		/// <summary>
		/// This stub's array is empty, while Unity lists the display's supported resolutions.
		/// </summary>
		public static Resolution[] resolutions { get; set; } = new Resolution[0];

		/// <summary>
		/// The new size shows in Screen.width and height at once in this stub; Unity applies a
		/// resolution change only at the end of the frame.
		/// </summary>
		public static void SetResolution(int width, int height, bool fullscreen)
		{
			Screen.width = width;
			Screen.height = height;
		}
	}

	public static class SystemInfo
	{
		public static int systemMemorySize { get; set; }
	}

	public static class QualitySettings
	{
		static int level;

		public static void SetQualityLevel(int index) => level = index;

		public static int GetQualityLevel() => level;
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, object> values = new Dictionary<string, object>();

		public static void DeleteAll() => values.Clear();

		public static void SetInt(string key, int value) => values[key] = value;

		public static void SetString(string key, string value) => values[key] = value;

		public static int GetInt(string key, int defaultValue) => Get(key, defaultValue);

		public static string GetString(string key, string defaultValue) => Get(key, defaultValue);

		static T Get<T>(string key, T defaultValue) => values.TryGetValue(key, out var value) && value is T ? (T)value : defaultValue;
	}

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key) => Host.keys.Contains(key);
	}

	public static class Mathf
	{
		public static int RoundToInt(float f) => (int)Math.Round(f);

		public static float Abs(float f) => Math.Abs(f);

		// Gradient noise in 0..1: smooth, 0.5 at whole coordinates.
		public static float PerlinNoise(float x, float y)
		{
			// These values differ from Unity's own noise, so exact positions hold only under this
			// host.
			int x0 = (int)Math.Floor(x), y0 = (int)Math.Floor(y);
			float dx = x - x0, dy = y - y0, u = Fade(dx);
			float bottom = Lerp(Gradient(x0, y0, dx, dy), Gradient(x0 + 1, y0, dx - 1, dy), u);
			float top = Lerp(Gradient(x0, y0 + 1, dx, dy - 1), Gradient(x0 + 1, y0 + 1, dx - 1, dy - 1), u);
			return (Lerp(bottom, top, Fade(dy)) + 1) / 2;
		}

		static float Fade(float t) => t * t * t * (t * (t * 6 - 15) + 10);

		static float Lerp(float a, float b, float t) => a + (b - a) * t;

		static float Gradient(int x, int y, float dx, float dy)
		{
			int hash = unchecked((x * 73856093 ^ y * 19349663) * 0x27d4eb2d);
			hash ^= hash >> 15;
			return ((hash & 1) == 0 ? dx : -dx) + ((hash & 2) == 0 ? dy : -dy);
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator -(Vector3 a) => new Vector3(-a.x, -a.y, -a.z);

		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
	}

	public class Rigidbody : Component
	{
		public Vector3 angularVelocity { get; set; }
	}

	public class Texture : Object { }

	public class Material : Object
	{
		Dictionary<string, Texture> textures = new Dictionary<string, Texture>();

		public void SetTexture(string name, Texture value) => textures[name] = value;

		public Texture GetTexture(string name) => textures.TryGetValue(name, out var value) ? value : null;

		internal Material Copy() => new Material { textures = new Dictionary<string, Texture>(textures) };
	}

	public class Renderer : Component
	{
		Material instance;

		public Material sharedMaterial { get; set; }

		// This renderer's own copy of the shared material, made on first access.
		public Material material => instance ?? (instance = sharedMaterial.Copy());
	}

	public class CreateAssetMenuAttribute : Attribute { }

	public class HideInInspectorAttribute : Attribute { }

	public class TextAreaAttribute : Attribute { }

	public class RangeAttribute : Attribute
	{
		/// <summary>
		/// Min and max are dropped in this stub; Unity's RangeAttribute keeps them as fields.
		/// </summary>
		public RangeAttribute(float min, float max) { }
	}
}

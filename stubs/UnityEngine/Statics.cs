// A plain stand-in for the Unity engine (not Unity): its values and static services, with only the members that the game's scripts call.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// Value types and static services that scripts read, with input, raycasts and time taken from
	/// the host's simulated state rather than from a device.
	/// </summary>
	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z); }
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public static Quaternion identity { get { return new Quaternion { w = 1 }; } }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}

	public struct RaycastHit
	{
		public Transform transform;
	}

	public static class Physics
	{
		// the active collider under the touch
		public static bool Raycast(Ray ray, out RaycastHit hit)
		{
			// The ray is ignored, unlike Unity, which tests colliders along it: a hit is just the
			// touched object, when it is active and has a collider.
			var g = Host.touched;
			hit = new RaycastHit();
			if (g == null || !g.activeInHierarchy || g.GetComponent<Collider>() == null) return false;
			hit.transform = g.transform;
			return true;
		}
	}

	public static class Input
	{
		public static Vector3 acceleration { get { return new Vector3(Host.tilt, -1, 0); } }
		public static Vector3 mousePosition { get { return Host.touched == null ? new Vector3() : Host.touched.transform.position; } }
		public static bool GetMouseButtonDown(int button) { return button == 0 && Host.down; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && Host.up; }
	}

	// kept in a plain text file, a "key<TAB>value" line each
	public static class PlayerPrefs
	{
		public static string path = "playerprefs.txt";
		static Dictionary<string, string> prefs;
		static string read;

		public static Dictionary<string, string> All
		{
			get
			{
				if (read != path)
				{
					read = path;
					prefs = File.Exists(path) ? File.ReadAllLines(path).Select(l => l.Split('\t', 2)).Where(p => p.Length == 2).ToDictionary(p => p[0], p => p[1]) : new Dictionary<string, string>();
				}
				return prefs;
			}
		}

		public static int GetInt(string key) { int i; return int.TryParse(GetString(key), out i) ? i : 0; }
		public static void SetInt(string key, int value) { SetString(key, value.ToString()); }
		public static string GetString(string key) { string v; return All.TryGetValue(key, out v) ? v : ""; }

		public static void SetString(string key, string value)
		{
			All[key] = value;
			// Each set rewrites the file at once, unlike Unity, which keeps changes in memory
			// until they are saved.
			File.WriteAllLines(path, prefs.Select(p => p.Key + "\t" + p.Value));
		}
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; }
		public static void LoadLevel(string name) { Host.pending = name; }
		public static void OpenURL(string url) { Host.Print("link opened: " + url); }
	}

	public static class Debug
	{
		public static void Log(object message) { Host.Print("log: " + message); }
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();
		public static int Range(int min, int max) { return random.Next(min, max); }
	}

	public static class Time
	{
		/// <summary>
		/// A fixed frame step, unlike Unity, where it follows each frame's real duration.
		/// </summary>
		public static float deltaTime { get { return Host.step; } }
	}

	public static class Screen
	{
		public static int width = 800, height = 480, sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Mathf
	{
		public static float Clamp01(float value) { return Math.Max(0, Math.Min(1, value)); }
	}

	public static class GUI
	{
		public static Color color = new Color(1, 1, 1, 1);
		public static int depth;
		// what was drawn this frame, with the color it was drawn with
		public static readonly List<Color> drawn = new List<Color>();

		public static void DrawTexture(Rect position, Texture2D image) { drawn.Add(color); }
	}
}

// Stand-in for the game engine (UnityEngine): its value types, time, input, screen, application,
// PlayerPrefs (kept in a plain file), logging, audio, physics and particles, as far as the scripts
// call them. There is no renderer or audio device: sounds print a line (see SoundManager).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 zero { get { return new Vector2(0, 0); } }
		public static Vector2 right { get { return new Vector2(1, 0); } }
		public static float Distance(Vector2 a, Vector2 b) { return (float)Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y)); }
		public static Vector2 operator +(Vector2 a, Vector2 b) { return new Vector2(a.x + b.x, a.y + b.y); }
		public static Vector2 operator -(Vector2 a, Vector2 b) { return new Vector2(a.x - b.x, a.y - b.y); }
		public static Vector2 operator *(Vector2 a, float d) { return new Vector2(a.x * d, a.y * d); }
		public static Vector2 operator *(float d, Vector2 a) { return new Vector2(a.x * d, a.y * d); }
		public static Vector2 operator /(Vector2 a, float d) { return new Vector2(a.x / d, a.y / d); }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
		public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##})", x, y); }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z = 0) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator *(float d, Vector3 a) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##})", x, y, z); }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color white { get { return new Color(1, 1, 1); } }
	}

	public static class Mathf
	{
		public static float Abs(float f) { return Math.Abs(f); }
		public static float Clamp(float value, float min, float max) { return Math.Max(min, Math.Min(max, value)); }
		public static float Clamp01(float value) { return Clamp(value, 0, 1); }
	}

	public static class Random
	{
		static System.Random random = new System.Random();
		/// <summary>The upper bound is excluded.</summary>
		public static int Range(int min, int max) { return max <= min ? min : random.Next(min, max); }
		/// <summary>
		/// The upper bound is never returned here, since NextDouble stays below 1. Unity's float
		/// Range includes it.
		/// </summary>
		public static float Range(float min, float max) { return min + (float)random.NextDouble() * (max - min); }
	}

	public static class Time
	{
		// Summed in double, so that timers due on whole seconds fire on the frame they fall in.
		static double now;
		public static float time { get { return (float)now; } }
		public static float deltaTime { get; private set; }
		public static float unscaledDeltaTime { get; private set; }
		public static int frameCount { get; private set; }
		public static float timeScale = 1;

		internal static void Advance(float dt)
		{
			frameCount++;
			unscaledDeltaTime = dt;
			deltaTime = dt * timeScale;
			now += deltaTime;
		}

		internal static void Reset() { now = 0; deltaTime = 0; frameCount = 0; timeScale = 1; }
	}

	public enum KeyCode { None, Escape }

	/// <summary>What the start types in: keys and the mouse, for one frame or held.</summary>
	public static class Input
	{
		static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		static bool mouseHeld, mouseDown;
		public static Vector3 mousePosition;

		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
		/// <summary>
		/// Only button 0 is tracked here, so other buttons always read as up. Unity also reports
		/// the right and middle buttons.
		/// </summary>
		public static bool GetMouseButton(int button) { return button == 0 && mouseHeld; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }

		public static void PressKey(KeyCode key) { keysDown.Add(key); }

		public static void Mouse(float x, float y, bool down)
		{
			mousePosition = new Vector3(x, y, 0);
			mouseDown = down && !mouseHeld;
			mouseHeld = down;
		}

		internal static void EndFrame() { keysDown.Clear(); mouseDown = false; }
		internal static void Release() { keysDown.Clear(); mouseDown = mouseHeld = false; }
	}

	public static class Screen
	{
		/// <summary>
		/// These are fixed numbers here. Unity's Screen gives the current window or display size in
		/// pixels.
		/// </summary>
		public static int width = 1920, height = 1080;
	}

	public enum SystemLanguage { English, Portuguese, Unknown }

	public static class Application
	{
		/// <summary>
		/// This is stored but never read here, since every frame is 1/60 s. Unity uses it to cap
		/// how often frames run.
		/// </summary>
		public static int targetFrameRate;
		public static bool hasQuit { get; private set; }

		/// <summary>The machine's language, from LC_ALL, LC_MESSAGES or LANG.</summary>
		public static SystemLanguage systemLanguage
		{
			get
			{
				string lang = new[] { "LC_ALL", "LC_MESSAGES", "LANG" }.Select(Environment.GetEnvironmentVariable)
					.FirstOrDefault(v => !string.IsNullOrEmpty(v)) ?? "";
				if (lang.StartsWith("pt")) return SystemLanguage.Portuguese;
				return lang.StartsWith("en") ? SystemLanguage.English : SystemLanguage.Unknown;
			}
		}

		/// <summary>
		/// This only sets a flag and prints here. Unity's Quit closes the player, and it is ignored
		/// in the editor.
		/// </summary>
		public static void Quit() { hasQuit = true; Engine.Print("quit"); }
		public static void OpenURL(string url) { Engine.Print("open " + url); }
		public static void LoadLevel(int index) { Engine.RequestLevel(index); }
		internal static void Reset() { hasQuit = false; }
	}

	/// <summary>Kept in a plain file of key=value lines; each Set writes it.</summary>
	public static class PlayerPrefs
	{
		static string path;
		static Dictionary<string, string> values;

		public static string Path
		{
			get { return path; }
			set { path = value; values = null; }
		}

		static Dictionary<string, string> Values
		{
			get
			{
				if (values == null)
				{
					values = new Dictionary<string, string>();
					if (path != null && File.Exists(path))
						foreach (string line in File.ReadAllLines(path))
						{
							int i = line.IndexOf('=');
							if (i > 0) values[line.Substring(0, i)] = line.Substring(i + 1);
						}
				}
				return values;
			}
		}

		static void Write(string key, string value)
		{
			Values[key] = value;
			if (path != null) File.WriteAllLines(path, values.Select(p => p.Key + "=" + p.Value));
		}

		public static int GetInt(string key, int defaultValue = 0)
		{
			string v;
			int i;
			return Values.TryGetValue(key, out v) && int.TryParse(v, out i) ? i : defaultValue;
		}

		public static void SetInt(string key, int value) { Write(key, value.ToString(CultureInfo.InvariantCulture)); }

		public static string GetString(string key)
		{
			string v;
			return Values.TryGetValue(key, out v) ? v : string.Empty;
		}

		public static void SetString(string key, string value) { Write(key, value); }
	}

	public static class Debug
	{
		public static void Log(object message) { Engine.Print("log: " + message); }
	}

	public class AnimationCurve { }

	public class AudioClip : Object { }

	/// <summary>A sound playing on the audio device's stand-in, which prints each one started.</summary>
	public class AudioSource : Behaviour
	{
		public string clipName;
		public bool loop, isPlaying;
		public float volume = 1;

		public void Play() { isPlaying = true; Engine.Print("sound " + clipName + " volume " + volume.ToString("0.##", CultureInfo.InvariantCulture)); }
		public void Pause() { isPlaying = false; }
	}

	public enum ForceMode { Force, Impulse }

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
	}

	/// <summary>Moves its object by its velocity each fixed step, with gravity where it uses it.</summary>
	public class Rigidbody : Component
	{
		public Vector3 velocity, angularVelocity;
		public bool useGravity = true;

		/// <summary>
		/// The mode is ignored and the torque is added straight to the angular velocity. Unity
		/// divides by the body's inertia and, for Force, also scales by the fixed step.
		/// </summary>
		public void AddTorque(float x, float y, float z, ForceMode mode) { angularVelocity += new Vector3(x, y, z); }

		/// <summary>
		/// There are no collisions, drag or angular drag here. Unity's Rigidbody collides with
		/// other colliders and defaults to an angular drag of 0.05.
		/// </summary>
		internal void Simulate(float dt)
		{
			if (useGravity) velocity += Physics.gravity * dt;
			transform.position = transform.position + velocity * dt;
			transform.localEulerAngles += angularVelocity * (dt * 57.29578f);
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class BoxCollider : Collider { }

	public class Collider2D : Behaviour { }

	public class Collision
	{
		public Transform transform { get; private set; }
		public Collision(Transform transform) { this.transform = transform; }
	}

	public class Material : Object { }

	public class ParticleSystem : Component
	{
		/// <summary>
		/// This is empty here. Unity's Play starts emitting particles.
		/// </summary>
		public void Play() { }
	}

	public class ParticleSystemRenderer : Component
	{
		public Material material;
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class WaitForEndOfFrame { }
}

// Stand-in for the Unity engine (UnityEngine): the values, components and services the scripts call.
// Plain working versions: no rendering, sound or device; PlayerPrefs is kept in memory.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float timeScale = 1;
		internal static float unscaledDeltaTime;
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 800 by 480 here; Unity reports the size of the actual window or device screen.
		/// </summary>
		public static int width { get { return 800; } }
		public static int height { get { return 480; } }
	}

	public enum KeyCode
	{
		UpArrow = 273,
		DownArrow = 274,
		RightArrow = 275,
		LeftArrow = 276
	}

	public static class Input
	{
		static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();

		public static bool GetKey(KeyCode key)
		{
			return held.Contains(key);
		}

		/// <summary>The host holds (true) or releases (false) a key.</summary>
		public static void Hold(KeyCode key, bool down)
		{
			if (down) held.Add(key);
			else held.Remove(key);
		}
	}

	public static class Mathf
	{
		/// <summary>Halves go to the even number, as in Unity.</summary>
		public static float Round(float f) { return (float)Math.Round(f, MidpointRounding.ToEven); }
		public static float Ceil(float f) { return (float)Math.Ceiling(f); }
		public static float Clamp(float value, float min, float max) { return value < min ? min : value > max ? max : value; }
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();

		public static int Range(int min, int max)
		{
			return random.Next(min, max);
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}

		/// <summary>Pauses the editor; there is none here.</summary>
		public static void Break()
		{
		}
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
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

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

		/// <summary>Degrees between two directions; 0 when either is zero.</summary>
		public static float Angle(Vector3 from, Vector3 to)
		{
			double lengths = Math.Sqrt((from.x * from.x + from.y * from.y + from.z * from.z) * (to.x * to.x + to.y * to.y + to.z * to.z));
			if (lengths == 0)
				return 0;
			double cos = (from.x * to.x + from.y * to.y + from.z * to.z) / lengths;
			return (float)(Math.Acos(Math.Max(-1, Math.Min(1, cos))) * 180 / Math.PI);
		}

		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
		}
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public bool Contains(Vector3 point)
		{
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}
	}

	public struct RaycastHit
	{
		public Vector3 point;
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60;

		/// <summary>The active camera tagged MainCamera.</summary>
		public static Camera main
		{
			get
			{
				GameObject go = GameObject.FindGameObjectWithTag("MainCamera");
				return go == null ? null : go.GetComponent<Camera>();
			}
		}

		/// <summary>Pinhole projection from the camera's world position, yaw (y) and pitch (x, down positive):
		/// pixels with y from the bottom, z the depth in front of the camera.</summary>
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 d = position - transform.position;
			Vector3 angles = transform.eulerAngles;
			double yaw = angles.y * Math.PI / 180, pitch = angles.x * Math.PI / 180;
			double x = d.x * Math.Cos(yaw) - d.z * Math.Sin(yaw);
			double z = d.x * Math.Sin(yaw) + d.z * Math.Cos(yaw);
			double y = d.y * Math.Cos(pitch) + z * Math.Sin(pitch);
			z = z * Math.Cos(pitch) - d.y * Math.Sin(pitch);
			double focal = Screen.height / 2.0 / Math.Tan(fieldOfView * Math.PI / 360);
			return new Vector3((float)(Screen.width / 2.0 + focal * x / z), (float)(Screen.height / 2.0 + focal * y / z), (float)z);
		}
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, int> integers = new Dictionary<string, int>();

		/// <summary>
		/// A name never set gives 0 with no message here; Unity logs that the parameter does not
		/// exist.
		/// </summary>
		public int GetInteger(string name)
		{
			int value;
			integers.TryGetValue(name, out value);
			return value;
		}

		public void SetInteger(string name, int value)
		{
			integers[name] = value;
		}
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }

		/// <summary>
		/// Play only sets the flag, so isPlaying stays true until Stop; in Unity it turns false
		/// once the clip has finished.
		/// </summary>
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class TextMesh : Component
	{
		public string text = "";
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class Renderer : Component
	{
		Material shared;

		public Material material
		{
			get { return shared ?? (shared = new Material()); }
		}
	}

	public class Material : Object
	{
		public Texture mainTexture;
	}

	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
	}

	public class Rigidbody : Component
	{
		public bool freezeRotation;
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName)
		{
		}
	}

	/// <summary>Saved settings, kept in memory for the run.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public static int GetInt(string key, int defaultValue) { object v; return values.TryGetValue(key, out v) ? (int)v : defaultValue; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static float GetFloat(string key, float defaultValue) { object v; return values.TryGetValue(key, out v) ? (float)v : defaultValue; }
		public static void SetFloat(string key, float value) { values[key] = value; }
		public static void DeleteAll() { values.Clear(); }
	}
}

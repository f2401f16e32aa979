// A plain stand-in for the Unity engine (Unity 4's API), not the engine: only the members that the
// scripts in src/ call, written from their callers, with no physics, rendering or sound. What the
// engine would compute (wheel rpm, touches, screen size) is a plain field that the host example or a
// test sets.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public string name;
	}

	public class Texture : Object
	{
	}

	public class AudioClip : Object
	{
	}

	public class GUISkin : Object
	{
	}

	public class Transform : Object
	{
	}

	public class GameObject : Object
	{
		public bool activeSelf = true;

		public void SetActive(bool value)
		{
			activeSelf = value;
		}
	}

	public struct Vector2
	{
		public float x;

		public float y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3
	{
		public float x;

		public float y;

		public float z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}
	}

	public struct Rect
	{
		public float x;

		public float y;

		public float width;

		public float height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public bool Contains(Vector2 point)
		{
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}
	}

	public class Rigidbody
	{
		public Vector3 centerOfMass;
	}

	public class AudioSource
	{
		public AudioClip clip;

		public float pitch = 1;

		public bool isPlaying;

		// The playback position in seconds; Play starts the clip from its beginning.
		public float time;

		public void Play()
		{
			isPlaying = true;
			time = 0;
		}

		public void Stop()
		{
			isPlaying = false;
		}
	}

	// Unity 4's component shortcuts: each script's object has its own body and sound source.
	public class MonoBehaviour
	{
		public Rigidbody rigidbody = new Rigidbody();

		public AudioSource audio = new AudioSource();
	}

	public class GUITexture
	{
		public Texture texture;

		// The texture's rect on the screen, in pixels from the bottom left, as the scene sets it.
		public Rect pixelInset;

		public bool HitTest(Vector2 position)
		{
			return pixelInset.Contains(position);
		}
	}

	public class GUIText
	{
		public string text;
	}

	public class WheelCollider
	{
		public float rpm;

		public float steerAngle;

		public float motorTorque;

		public float brakeTorque;
	}

	public enum TouchPhase
	{
		Began,
		Moved,
		Stationary,
		Ended,
		Canceled
	}

	public struct Touch
	{
		public TouchPhase phase;

		// In pixels from the bottom left of the screen.
		public Vector2 position;
	}

	public static class Input
	{
		public static Touch[] touches = new Touch[0];
	}

	public class Collider
	{
		public Transform transform;
	}

	public class Collision
	{
		public Transform transform;
	}

	public static class Mathf
	{
		public static float Abs(float f)
		{
			return Math.Abs(f);
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public static class Application
	{
		public static string loadedLevelName = string.Empty;

		// Set by LoadLevel until the host has built the scene.
		public static bool isLoadingLevel;

		// The last URL passed to OpenURL; nothing is opened here.
		public static string openedURL;

		public static void LoadLevel(string name)
		{
			loadedLevelName = name;
			isLoadingLevel = true;
		}

		public static void OpenURL(string url)
		{
			openedURL = url;
		}
	}

	// Kept in memory for the run.
	public static class PlayerPrefs
	{
		private static Dictionary<string, int> values = new Dictionary<string, int>();

		public static int GetInt(string key)
		{
			int value;
			return values.TryGetValue(key, out value) ? value : 0;
		}

		public static void SetInt(string key, int value)
		{
			values[key] = value;
		}

		public static void DeleteAll()
		{
			values.Clear();
		}
	}

	public static class Resources
	{
		// The skins are art that the project lacks: each loads as a blank skin named by its path.
		public static Object Load(string path)
		{
			return new GUISkin { name = path };
		}
	}

	public static class Screen
	{
		public static int width;

		public static int height;
	}

	public static class GUI
	{
		public static GUISkin skin;

		// True in a frame in which a touch lies inside the rect; GUI rows count from the top of the
		// screen, touch rows from the bottom.
		public static bool Button(Rect position, string text)
		{
			foreach (Touch touch in Input.touches)
			{
				if (position.Contains(new Vector2(touch.position.x, Screen.height - touch.position.y)))
				{
					return true;
				}
			}
			return false;
		}
	}
}

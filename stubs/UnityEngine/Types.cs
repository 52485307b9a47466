// Stand-in for the Unity engine's value types, services and plain components: no renderer, no physics,
// no audio. Physics and triggers are the host's: it sends the messages and sets velocities.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine {

	public struct Vector3 {
		public static readonly Vector3 zero = new Vector3 (), one = new Vector3 (1, 1, 1);
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public float magnitude { get { return (float)Math.Sqrt (x * x + y * y + z * z); } }

		public static Vector3 operator + (Vector3 a, Vector3 b) {
			return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator - (Vector3 a, Vector3 b) {
			return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator * (Vector3 a, float d) {
			return new Vector3 (a.x * d, a.y * d, a.z * d);
		}

		public static float Distance (Vector3 a, Vector3 b) {
			return (a - b).magnitude;
		}
	}

	public struct Vector2 {
		public static readonly Vector2 zero = new Vector2 ();
		public float x, y;
	}

	/// <summary>
	/// Unlike Unity's x, y, z, w quaternion, this holds nothing, so rotations carry no value.
	/// </summary>
	public struct Quaternion {
	}

	public static class Time {
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1;
	}

	public static class Random {
		static System.Random random = new System.Random ();

		// max is exclusive; equal bounds give min.
		public static int Range (int min, int max) {
			return random.Next (min, max);
		}
	}

	// Kept in memory.
	public static class PlayerPrefs {
		internal static Dictionary<string, int> ints = new Dictionary<string, int> ();

		public static int GetInt (string key, int defaultValue = 0) {
			int v;
			return ints.TryGetValue (key, out v) ? v : defaultValue;
		}

		public static void SetInt (string key, int value) {
			ints [key] = value;
		}
	}

	public enum KeyCode {
		Backslash = 92
	}

	public static class Input {
		internal static HashSet<object> pressed = new HashSet<object> ();

		// The host's part: a mouse button (int) or a KeyCode, down for the next frame.
		public static void Press (object keyOrButton) {
			pressed.Add (keyOrButton);
		}

		public static bool GetMouseButtonDown (int button) {
			return pressed.Contains (button);
		}

		public static bool GetKeyDown (KeyCode key) {
			return pressed.Contains (key);
		}
	}

	public static class Debug {
		public static void Log (object message) {
			Console.WriteLine (message);
		}
	}

	public static class Application {
		// No renderer: writes a blank placeholder file of that name.
		public static void CaptureScreenshot (string filename, int superSize) {
			// The file exists as soon as the call returns; Unity writes it at the end of the
			// frame.
			File.WriteAllBytes (filename, new byte [0]);
		}
	}

	public class Camera : Behaviour {
		/// <summary>
		/// Any camera on an active object is returned; Unity's needs an enabled camera tagged
		/// MainCamera.
		/// </summary>
		public static Camera main { get { return Object.FindObjectOfType<Camera> (); } }
	}

	public class Sprite : Object {
	}

	public class Collider : Component {
	}

	public class Rigidbody : Component {
		public Vector3 velocity;
		public float mass = 1;
	}

	public struct ContactPoint {
		public Collider otherCollider;
		public Vector3 point;
	}

	public class Collision {
		public ContactPoint[] contacts;
	}

	public class TextMesh : Component {
		public string text;
	}

	public class AudioSource : Behaviour {
		public bool isPlaying { get; private set; }

		public void Play () {
			isPlaying = true;
		}

		public void Stop () {
			isPlaying = false;
		}
	}

	public class ExecuteInEditMode : Attribute {
	}

	public class ContextMenu : Attribute {
		public ContextMenu (string itemName) {
		}
	}
}

// A plain stand-in for Unity's engine, not Unity: the value types, clock, log, application,
// input and placeholder media types that the scripts in src/ call. No art and no sound data.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine {
	public struct Vector2 {
		public float x, y;

		public Vector2 (float x, float y) {
			this.x = x;
			this.y = y;
		}

		public static implicit operator Vector3 (Vector2 v) {
			return new Vector3 (v.x, v.y, 0);
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) {
			return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator - (Vector3 a, Vector3 b) {
			return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		}
	}

	public struct Quaternion {
		public float x, y, z, w;

		public Quaternion (float x, float y, float z, float w) {
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}
	}

	public static class Mathf {
		public static float Lerp (float a, float b, float t) {
			return a + (b - a) * Math.Clamp (t, 0f, 1f);
		}
	}

	// Each frame lasts 1/60 s times timeScale.
	public static class Time {
		internal static double now;

		public static float time { get { return (float)now; } }
		public static float timeScale { get; set; } = 1f;
		public static float deltaTime { get { return timeScale / 60f; } }
	}

	public static class Debug {
		public static void Log (object message) {
			Console.WriteLine (message);
		}

		public static void LogException (Exception exception) {
			Console.WriteLine (exception.GetType ().Name + ": " + exception.Message);
		}
	}

	public enum RuntimePlatform {
		OSXPlayer,
		IPhonePlayer,
		Android,
		LinuxPlayer
	}

	// The host sets the data path and the platform; phones are the target, so Android by default.
	public static class Application {
		public static string persistentDataPath { get; set; } = ".";
		public static RuntimePlatform platform { get; set; } = RuntimePlatform.Android;

		public static void Quit () {
			Engine.quitCalled = true;
		}
	}

	public static class Input {
		public static Vector3 mousePosition { get { return new Vector3 (0, 0, 0); } }
	}

	public class Sprite : Object {
	}

	public class AudioClip : Object {
	}

	// The speaker writes one line per Play: the time and the clip's name.
	public class AudioSource : Behaviour {
		public AudioClip clip;
		public bool playOnAwake = true;

		public void Play () {
			Console.WriteLine (Time.time.ToString ("0.000", CultureInfo.InvariantCulture) + " sound " + (clip ? clip.name : "none"));
		}

		public void Stop () {
		}
	}

	public class Animator : Behaviour {
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool> ();

		public void SetBool (string name, bool value) {
			bools [name] = value;
		}

		public bool GetBool (string name) {
			bool value;
			return bools.TryGetValue (name, out value) && value;
		}
	}

	public class CanvasGroup : Behaviour {
		public bool blocksRaycasts = true;
	}

	public enum TouchScreenKeyboardType {
		Default
	}

	// The host types into the keyboard that Open returned (Engine.keyboard) and closes it.
	public class TouchScreenKeyboard {
		public string text { get; set; }
		public bool active { get; set; }

		public static TouchScreenKeyboard Open (string text, TouchScreenKeyboardType type) {
			Engine.keyboard = new TouchScreenKeyboard { text = text, active = true };
			return Engine.keyboard;
		}
	}
}

// Stand-in for the Unity engine, written from this project's scripts: renderers, sounds, cameras,
// colliders, time, keys and the cursor as plain values. It draws, plays and reads no device; the
// example sets the time and this frame's keys.
using System.Collections.Generic;

namespace UnityEngine {
	public class Texture {
		public string name;

		public Texture (string name) {
			this.name = name;
		}
	}

	public class Material {
		readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2> ();
		readonly Dictionary<string, Vector2> scales = new Dictionary<string, Vector2> ();
		public Texture mainTexture;

		public void SetTextureOffset (string name, Vector2 value) {
			offsets[name] = value;
		}

		public void SetTextureScale (string name, Vector2 value) {
			scales[name] = value;
		}

		public Vector2 GetTextureOffset (string name) => offsets.GetValueOrDefault (name);

		public Vector2 GetTextureScale (string name) => scales.GetValueOrDefault (name);
	}

	public class Renderer : Component {
		public Material material = new Material ();
	}

	public class AudioClip {
		public string name;
		public float length;

		public AudioClip (string name, float length) {
			this.name = name;
			this.length = length;
		}
	}

	public class AudioSource : Behaviour {
		bool played;
		float playedAt;
		public AudioClip clip;
		public bool loop;

		// A clip that is not looped stops once its length has passed.
		public bool isPlaying => played && (loop || Time.time - playedAt < clip.length);

		public void Play () {
			played = clip != null;
			playedAt = Time.time;
		}
	}

	public class Camera : Behaviour {
		public float fieldOfView = 60f;
	}

	public class Collider : Component {
	}

	public class BoxCollider : Collider {
	}

	public static class Time {
		public static float time;
		public static float deltaTime;
	}

	public enum KeyCode {
		P
	}

	public static class Input {
		// The key the host has down, and the one it lets go of, this frame: lower-case names.
		public static string keyDown, keyUp;

		public static bool GetKeyDown (KeyCode key) => key.ToString ().ToLower () == keyDown;

		public static bool GetKeyUp (string name) => name == keyUp;
	}

	public enum CursorLockMode {
		None,
		Locked
	}

	public static class Cursor {
		public static CursorLockMode lockState;
		public static bool visible = true;
	}

	public static class Debug {
		public static void Log (object message) {
			System.Console.WriteLine (message);
		}
	}
}

// Stand-in for the Unity engine, written from this project's scripts: the objects, components,
// transforms and coroutines of one scene. It draws, plays and reads no device; the example plays
// the engine's part (frames, keys, clicks).
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class GameObject {
		// Every object of the scene, for Find and for the host that runs the frames.
		public static readonly List<GameObject> all = new List<GameObject> ();
		readonly List<Component> components = new List<Component> ();
		public string name;
		public string tag = "Untagged";
		public readonly Transform transform;

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			all.Add (this);
		}

		public static GameObject Find (string name) => all.Find (o => o.name == name);

		public T GetComponent<T> () => components.OfType<T> ().FirstOrDefault ();

		public T[] GetComponents<T> () => components.OfType<T> ().ToArray ();

		public T AddComponent<T> () where T : Component, new () {
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			return component;
		}
	}

	public class Component {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;

		public T GetComponent<T> () => gameObject.GetComponent<T> ();
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		readonly List<(IEnumerator routine, float due)> waiting = new List<(IEnumerator, float)> ();

		// Runs the routine to its first yield at once; the rest waits for ResumeCoroutines.
		public Coroutine StartCoroutine (IEnumerator routine) {
			Step (routine);
			return new Coroutine ();
		}

		public Coroutine StartCoroutine (string methodName) {
			MethodInfo method = GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			return StartCoroutine ((IEnumerator) method.Invoke (this, null));
		}

		// Called by the host once a frame: resumes the routines whose wait is over.
		public void ResumeCoroutines () {
			foreach (var entry in waiting.FindAll (w => w.due <= Time.time)) {
				waiting.Remove (entry);
				Step (entry.routine);
			}
		}

		void Step (IEnumerator routine) {
			if (routine.MoveNext ())
				waiting.Add ((routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0f)));
		}
	}

	public class Coroutine {
	}

	public class WaitForSeconds {
		internal readonly float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	public class Transform : Component {
		readonly List<Transform> children = new List<Transform> ();
		Transform parentTransform;
		Vector3 local;

		public Transform parent {
			get => parentTransform;
			set {
				parentTransform = value;
				value.children.Add (this);
			}
		}

		// Angles are kept in 0..360, as the engine reports them; a child's add to its parent's.
		public Vector3 localEulerAngles {
			get => local;
			set => local = Sum (value, default, 1);
		}

		public Vector3 eulerAngles {
			get => Sum (local, parent?.eulerAngles ?? default, 1);
			set => local = Sum (value, parent?.eulerAngles ?? default, -1);
		}

		public Transform Find (string name) => children.Find (c => c.gameObject.name == name);

		public void Rotate (Vector3 eulers) {
			local = Sum (local, eulers, 1);
		}

		static Vector3 Sum (Vector3 a, Vector3 b, float sign) =>
			new Vector3 (Wrap (a.x + sign * b.x), Wrap (a.y + sign * b.y), Wrap (a.z + sign * b.z));

		static float Wrap (float angle) => (angle % 360f + 360f) % 360f;
	}

	public struct Vector2 {
		public float x, y;

		public Vector2 (float x, float y) {
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 up => new Vector3 (0, 1, 0);
		public static Vector3 down => new Vector3 (0, -1, 0);
		public static Vector3 right => new Vector3 (1, 0, 0);
		public static Vector3 forward => new Vector3 (0, 0, 1);

		public static Vector3 operator * (Vector3 v, float f) => new Vector3 (v.x * f, v.y * f, v.z * f);

		public static Vector3 Lerp (Vector3 a, Vector3 b, float t) {
			t = System.Math.Clamp (t, 0f, 1f);
			return new Vector3 (a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
		}
	}
}

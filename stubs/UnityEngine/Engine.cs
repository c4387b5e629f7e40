// A plain stand-in for Unity's engine, not Unity: the object model, the scene and the frame loop
// that the scripts in src/ call, written from those calls. Engine (at the end) is the host's side.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		string objectName;
		internal bool destroying, destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		// A destroyed object equals null, as the scripts expect.
		public static implicit operator bool (Object o) {
			return !(o is null) && !o.destroyed;
		}

		public static bool operator == (Object a, Object b) {
			if (!a || !b) {
				return !a && !b;
			}
			return ReferenceEquals (a, b);
		}

		public static bool operator != (Object a, Object b) {
			return !(a == b);
		}

		public override bool Equals (object other) {
			return ReferenceEquals (this, other);
		}

		public override int GetHashCode () {
			return base.GetHashCode ();
		}

		// Copies the GameObject with its children and components, at the root, named "X(Clone)".
		public static T Instantiate<T> (T original, Vector3 position, Quaternion rotation) where T : Object {
			Dictionary<Object, Object> copies = new Dictionary<Object, Object> ();
			GameObject clone = copyTree ((GameObject)(Object)original, null, copies);
			clone.name = original.name + "(Clone)";
			clone.transform.localPosition = position;
			foreach (KeyValuePair<Object, Object> pair in copies) {
				if (pair.Key is Component && !(pair.Key is Transform)) {
					foreach (FieldInfo field in pair.Key.GetType ().GetFields (BindingFlags.Public | BindingFlags.Instance)) {
						object value = field.GetValue (pair.Key);
						Object copy;
						if (value is Object && copies.TryGetValue ((Object)value, out copy)) {
							value = copy;
						}
						field.SetValue (pair.Value, value);
					}
				}
			}
			return (T)(Object)clone;
		}

		static GameObject copyTree (GameObject original, Transform parent, Dictionary<Object, Object> copies) {
			GameObject clone = new GameObject (original.name);
			clone.SetActive (original.activeSelf);
			clone.transform.SetParent (parent);
			RectTransform from = (RectTransform)original.transform, to = (RectTransform)clone.transform;
			to.localPosition = from.localPosition;
			to.localScale = from.localScale;
			to.sizeDelta = from.sizeDelta;
			copies [original] = clone;
			copies [from] = to;
			foreach (Component component in original.components) {
				if (!(component is Transform)) {
					copies [component] = clone.attach ((Component)Activator.CreateInstance (component.GetType (), true));
				}
			}
			foreach (Transform child in original.transform.children) {
				copyTree (child.gameObject, clone.transform, copies);
			}
			return clone;
		}

		// The object gets no more Update; at the end of the frame it leaves its parent or GameObject.
		public static void Destroy (Object obj) {
			if (!obj || obj.destroying) {
				return;
			}
			Engine.dying.Add (obj);
			markDestroying (obj);
		}

		static void markDestroying (Object obj) {
			obj.destroying = true;
			if (obj is GameObject gameObject) {
				foreach (Component component in gameObject.components) {
					component.destroying = true;
				}
				foreach (Transform child in gameObject.transform.children) {
					markDestroying (child.gameObject);
				}
			}
		}

		internal static void finishDestroy (Object obj) {
			obj.destroyed = true;
			if (obj is GameObject gameObject) {
				gameObject.transform.SetParent (null);
				Engine.objects.Remove (gameObject);
				foreach (Component each in gameObject.components) {
					each.destroyed = true;
				}
				foreach (Transform child in gameObject.transform.children.ToArray ()) {
					finishDestroy (child.gameObject);
				}
			} else if (obj is Component component) {
				component.gameObject.components.Remove (component);
			}
		}
	}

	public class GameObject : Object {
		internal readonly List<Component> components = new List<Component> ();
		bool active = true;

		public GameObject (string name) {
			this.name = name;
			attach (new RectTransform ());
			Engine.objects.Add (this);
		}

		public Transform transform { get { return (Transform)components [0]; } }

		public GameObject gameObject { get { return this; } }

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy {
			get { return active && (transform.parent is null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value) {
			active = value;
		}

		internal Component attach (Component component) {
			component.gameObject = this;
			components.Add (component);
			return component;
		}

		public T AddComponent<T> () where T : Component, new() {
			return (T)attach (new T ());
		}

		public T GetComponent<T> () {
			foreach (Component component in components) {
				if (component is T) {
					return (T)(object)component;
				}
			}
			return default(T);
		}

		// Self, then the children depth first, on active objects only.
		public T GetComponentInChildren<T> () {
			T found = activeInHierarchy ? GetComponent<T> () : default(T);
			for (int i = 0; found == null && i < transform.childCount; i++) {
				found = transform.GetChild (i).gameObject.GetComponentInChildren<T> ();
			}
			return found;
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T> () {
			return gameObject.GetComponent<T> ();
		}

		public T GetComponentInChildren<T> () {
			return gameObject.GetComponentInChildren<T> ();
		}
	}

	public class Behaviour : Component {
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		// Runs the coroutine at once up to its first yield.
		public void StartCoroutine (IEnumerator routine) {
			Engine.Routine started = new Engine.Routine { owner = this, steps = routine };
			Engine.routines.Add (started);
			Engine.advance (started);
		}

		public void StopAllCoroutines () {
			foreach (Engine.Routine routine in Engine.routines) {
				if (routine.owner == this) {
					routine.done = true;
				}
			}
		}

		public static void print (object message) {
			Debug.Log (message);
		}
	}

	// Every object's transform is a RectTransform; position is the parents' positions plus localPosition.
	public class Transform : Component {
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform> ();

		public Vector3 localPosition { get; set; }
		public Vector3 localScale { get; set; } = new Vector3 (1, 1, 1);

		public Vector3 position {
			get { return parentTransform is null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform is null ? value : value - parentTransform.position; }
		}

		public Transform parent { get { return parentTransform; } }

		public int childCount { get { return children.Count; } }

		// Keeps the world position.
		public void SetParent (Transform newParent) {
			Vector3 world = position;
			if (!(parentTransform is null)) {
				parentTransform.children.Remove (this);
			}
			parentTransform = newParent;
			if (!(newParent is null)) {
				newParent.children.Add (this);
			}
			position = world;
		}

		public Transform GetChild (int index) {
			return children [index];
		}

		public int GetSiblingIndex () {
			return parentTransform is null ? 0 : parentTransform.children.IndexOf (this);
		}

		public void SetAsLastSibling () {
			SetParent (parentTransform);
		}
	}

	public class RectTransform : Transform {
		public Vector2 sizeDelta { get; set; }
	}

	public class WaitForSeconds {
		internal readonly float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	public class WaitForEndOfFrame {
	}

	/// <summary>
	/// The host's side of the stand-in: runs frames, clears the scene, and holds what the host reads.
	/// </summary>
	public static class Engine {
		internal class Routine {
			public MonoBehaviour owner;
			public IEnumerator steps;
			public bool done, endOfFrame;
			public int frame;
			public float time;
		}

		internal static readonly List<GameObject> objects = new List<GameObject> ();
		internal static readonly List<Routine> routines = new List<Routine> ();
		internal static readonly List<Object> dying = new List<Object> ();
		static bool lateInFrame, inFrame;

		static int frameCount;
		public static bool quitCalled { get; internal set; }
		public static TouchScreenKeyboard keyboard { get; internal set; }

		internal static void advance (Routine routine) {
			try {
				if (!routine.steps.MoveNext ()) {
					routine.done = true;
					return;
				}
			} catch (Exception e) {
				routine.done = true;
				Debug.LogException (e);
				return;
			}
			object wait = routine.steps.Current;
			routine.endOfFrame = wait is WaitForEndOfFrame;
			routine.frame = frameCount + (lateInFrame || (inFrame && !routine.endOfFrame) ? 1 : 0);
			routine.time = wait is WaitForSeconds ? Time.time + ((WaitForSeconds)wait).seconds : 0f;
		}

		static void call (MonoBehaviour behaviour, string method) {
			MethodInfo info = behaviour.GetType ().GetMethod (method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, Type.EmptyTypes, null);
			try {
				info?.Invoke (behaviour, null);
			} catch (TargetInvocationException e) {
				Debug.LogException (e.InnerException);
			}
		}

		static void resume (bool endOfFrame) {
			foreach (Routine routine in routines.ToArray ()) {
				if (!routine.done && routine.endOfFrame == endOfFrame && frameCount >= routine.frame && Time.time >= routine.time) {
					if (!routine.owner || routine.owner.destroying) {
						routine.done = true;
					} else {
						advance (routine);
					}
				}
			}
		}

		static List<MonoBehaviour> behaviours (GameObject gameObject) {
			List<MonoBehaviour> found = new List<MonoBehaviour> ();
			if (gameObject.activeInHierarchy && !gameObject.destroying) {
				foreach (Component component in gameObject.components) {
					if (component is MonoBehaviour && !component.destroying) {
						found.Add ((MonoBehaviour)component);
					}
				}
			}
			return found;
		}

		public static void runFrame () {
			inFrame = true;
			Advertisements.Advertisement.isShowing = false;
			// Start reaches the components created during this pass too.
			for (int i = 0; i < objects.Count; i++) {
				foreach (MonoBehaviour behaviour in behaviours (objects [i])) {
					if (!behaviour.started) {
						behaviour.started = true;
						call (behaviour, "Start");
					}
				}
			}
			foreach (GameObject gameObject in objects.ToArray ()) {
				foreach (MonoBehaviour behaviour in behaviours (gameObject)) {
					if (behaviour.started && !behaviour.destroying) {
						call (behaviour, "Update");
					}
				}
			}
			resume (false);
			lateInFrame = true;
			resume (true);
			foreach (Object obj in dying.ToArray ()) {
				Object.finishDestroy (obj);
			}
			dying.Clear ();
			routines.RemoveAll (routine => routine.done);
			lateInFrame = inFrame = false;
			frameCount++;
			Time.now += Time.deltaTime;
		}

		public static void runFrames (int count) {
			for (int i = 0; i < count && !quitCalled; i++) {
				runFrame ();
			}
		}

		public static void runSeconds (float seconds) {
			runFrames ((int)Math.Round (seconds * 60));
		}

		// Destroys every object, so the next scene's Start sets the static references anew.
		public static void clearScene () {
			foreach (GameObject gameObject in objects.ToArray ()) {
				if (gameObject.transform.parent is null) {
					Object.Destroy (gameObject);
				}
			}
			foreach (Object obj in dying.ToArray ()) {
				Object.finishDestroy (obj);
			}
			dying.Clear ();
			routines.Clear ();
			keyboard = null;
			quitCalled = false;
		}
	}
}

// Stand-in for the Unity engine's objects, not Unity itself: Object, GameObject, Component, Behaviour,
// MonoBehaviour and Transform with only the members that the game's scripts and the host example use.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
	public class Object {
		public string name;
		internal bool mDestroyed;
		internal Action<GameObject> mPrefab;

		static bool IsNull(Object o) { return (object)o == null || o.mDestroyed; }

		// As in Unity, a destroyed object compares equal to null and converts to false.
		public static implicit operator bool(Object o) { return !IsNull(o); }
		public static bool operator ==(Object a, Object b) {
			return IsNull(a) || IsNull(b) ? IsNull(a) && IsNull(b) : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return base.Equals(o); }
		public override int GetHashCode() { return base.GetHashCode(); }

		// Builds a fresh object from a prefab that Resources.Load returned.
		public static Object Instantiate(Object original) {
			GameObject go = new GameObject(original.name + "(Clone)");
			original.mPrefab(go);
			return go;
		}

		public static void Destroy(Object o) {
			if (!o) return;
			if (o is GameObject go) {
				foreach (Component c in go.mComponents.ToArray()) Destroy(c);
				Engine.sObjects.Remove(go);
			} else {
				Component c = (Component)o;
				Engine.Send(c, "OnDestroy", null);
				c.gameObject.mComponents.Remove(c);
			}
			o.mDestroyed = true;
		}

		public static void DontDestroyOnLoad(Object o) {
			((o as Component)?.gameObject ?? (GameObject)o).mKeep = true;
		}
	}

	public class GameObject : Object {
		internal List<Component> mComponents = new List<Component>();
		internal bool mKeep;
		public Transform transform { get; private set; }

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.sObjects.Add(this);
		}

		public T AddComponent<T>() where T : Component {
			T c = (T)Activator.CreateInstance(typeof(T), true);
			c.gameObject = this;
			c.name = name;
			mComponents.Add(c);
			if (c is MonoBehaviour b) Engine.sToStart.Add(b);
			return c;
		}

		public T GetComponent<T>() where T : Component {
			foreach (Component c in mComponents) if (c is T t) return t;
			return null;
		}

		public static GameObject Find(string name) {
			return Engine.sObjects.Find(o => o.name == name);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
	}

	public class Behaviour : Component {
	}

	public class MonoBehaviour : Behaviour {
		internal bool mStarted;

		// Runs the routine up to its first yield now, and on from there in later frames.
		public void StartCoroutine(IEnumerator routine) {
			Engine.Step(new Engine.Routine { mOwner = this, mRoutine = routine });
		}
	}

	public enum Space { World, Self }

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Vector3 forward { get { return rotation * new Vector3(0, 0, 1); } }
		public Vector3 right { get { return rotation * new Vector3(1, 0, 0); } }

		public void Rotate(Vector3 axis, float angle, Space space = Space.Self) {
			Quaternion turn = Quaternion.AngleAxis(angle, axis);
			rotation = space == Space.Self ? rotation * turn : turn * rotation;
		}

		public void Translate(Vector3 move) { position += rotation * move; }
	}
}

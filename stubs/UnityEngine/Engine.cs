// Stand-in for the Unity engine's player loop, not Unity itself: the frame loop that the host example
// drives (scenes and prefabs registered by name, one call a frame, a reset between tests), with
// Application, Resources, PlayerPrefs, Input, Screen, Time and Debug as the game's scripts call them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		internal class Routine { internal MonoBehaviour mOwner; internal IEnumerator mRoutine; internal float mWake; }

		internal static List<GameObject> sObjects = new List<GameObject>();
		internal static List<MonoBehaviour> sToStart = new List<MonoBehaviour>();
		static List<Routine> sRoutines = new List<Routine>();
		static Dictionary<string, Action> sScenes = new Dictionary<string, Action>();
		internal static Dictionary<string, Action<GameObject>> sPrefabs = new Dictionary<string, Action<GameObject>>();
		static Dictionary<(Type, string), MethodInfo> sMethods = new Dictionary<(Type, string), MethodInfo>();
		internal static string sLevelToLoad;
		static GUITexture sPressed;

		// The live objects, in the order they were made.
		public static IReadOnlyList<GameObject> objects { get { return sObjects; } }
		public static bool quit { get; internal set; }

		public static void Scene(string name, Action build) { sScenes[name] = build; }
		public static void Prefab(string name, Action<GameObject> build) { sPrefabs[name] = build; }

		public static void Mouse(float x, float y, bool held) {
			Input.mousePosition = new Vector3(x, y, 0);
			Input.sHeld = held;
		}

		public static void Key(KeyCode key) { Input.sKey = key; }

		// Loads a scene at once, as the player does with the first scene.
		public static void Load(string name) {
			sLevelToLoad = name;
			LoadPending();
		}

		public static void Reset() {
			foreach (GameObject go in sObjects.ToArray()) Object.Destroy(go);
			sToStart.Clear();
			sRoutines.Clear();
			PlayerPrefs.sInts.Clear();
			Random.sRandom = new System.Random(0);
			Time.time = 0;
			Mouse(0, 0, false);
			Input.sWasHeld = false;
			Input.sKey = KeyCode.None;
			Application.loadedLevelName = null;
			sLevelToLoad = null;
			quit = false;
			Prime31.AdMob.sInterstitialReady = false;
		}

		public static void Frame() {
			while (sToStart.Count > 0) {
				MonoBehaviour[] starting = sToStart.ToArray();
				sToStart.Clear();
				foreach (MonoBehaviour b in starting) {
					b.mStarted = true;
					Send(b, "Start", null);
				}
			}
			// OnMouseUp goes to the element that was under the mouse when the button went down.
			if (Input.GetMouseButtonDown(0)) sPressed = Pressed();
			if (!Input.sHeld && Input.sWasHeld && sPressed) SendAll(sPressed.gameObject, "OnMouseUp", null);
			Physics();
			foreach (GameObject go in sObjects.ToArray())
				foreach (Component c in go.mComponents.ToArray())
					if (c is MonoBehaviour b && b.mStarted) Send(b, "Update", null);
			foreach (Routine r in sRoutines.ToArray()) {
				if (r.mWake > Time.time) continue;
				sRoutines.Remove(r);
				Step(r);
			}
			Time.time += Time.deltaTime;
			Input.sWasHeld = Input.sHeld;
			LoadPending();
		}

		static GUITexture Pressed() {
			GUITexture top = null;
			foreach (GameObject go in sObjects) {
				GUITexture g = go.GetComponent<GUITexture>();
				if (g && g.HitTest(Input.mousePosition) && (!top || g.transform.position.z > top.transform.position.z)) top = g;
			}
			return top;
		}

		internal static void Step(Routine r) {
			if (!r.mOwner) return;
			try {
				if (!r.mRoutine.MoveNext()) return;
			} catch (Exception e) {
				Debug.Log(e);
				return;
			}
			WaitForSeconds wait = r.mRoutine.Current as WaitForSeconds;
			r.mWake = Time.time + (wait == null ? 0 : wait.mSeconds) + Time.deltaTime / 2;
			sRoutines.Add(r);
		}

		// Calls a message by name, public or not, as Unity does; an exception is logged and the game goes on.
		internal static void Send(Component c, string message, object argument) {
			if (!(c is MonoBehaviour) || !c) return;
			(Type, string) key = (c.GetType(), message);
			if (!sMethods.TryGetValue(key, out MethodInfo m))
				sMethods[key] = m = key.Item1.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null) return;
			try {
				m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { argument });
			} catch (TargetInvocationException e) {
				Debug.Log(e.InnerException);
			}
		}

		static void SendAll(GameObject go, string message, object argument) {
			foreach (Component c in go.mComponents.ToArray()) Send(c, message, argument);
		}

		// Moves each awake body; a trigger box it enters hears OnTriggerEnter, a solid one stops it.
		static void Physics() {
			foreach (GameObject go in sObjects.ToArray()) {
				Rigidbody body = go.GetComponent<Rigidbody>();
				Collider own = go.GetComponent<Collider>();
				if (!body || !body.mAwake) continue;
				body.velocity += (body.mForce / body.mass + new Vector3(0, -9.81f, 0)) * Time.deltaTime;
				body.mForce = Vector3.zero;
				Vector3 from = go.transform.position;
				go.transform.position = from + body.velocity * Time.deltaTime;
				if (!own) continue;
				foreach (GameObject other in sObjects.ToArray()) {
					Collider box = other.GetComponent<Collider>();
					if (!box || box == own || !go) continue;
					if (!own.Overlaps(box)) {
						body.mTouching.Remove(box);
						continue;
					}
					if (!box.isTrigger) {
						// It rests where it first touched.
						if (body.mTouching.Contains(box)) go.transform.position = from;
						body.velocity = Vector3.zero;
					}
					if (!body.mTouching.Add(box)) continue;
					if (box.isTrigger) SendAll(other, "OnTriggerEnter", own);
					else SendAll(go, "OnCollisionEnter", new Collision { gameObject = other });
				}
			}
		}

		// Swaps the scene: all but the kept objects go, the scene's builder runs, then every object, new ones before their Start, hears of it.
		static void LoadPending() {
			string name = sLevelToLoad;
			sLevelToLoad = null;
			if (name == null) return;
			if (!sScenes.TryGetValue(name, out Action build)) {
				Debug.Log("Level '" + name + "' is not registered");
				return;
			}
			foreach (GameObject go in sObjects.ToArray()) if (!go.mKeep) Object.Destroy(go);
			Application.loadedLevelName = name;
			build();
			foreach (GameObject go in sObjects.ToArray()) SendAll(go, "OnLevelWasLoaded", null);
		}
	}

	public static class Application {
		public static string loadedLevelName { get; internal set; }
		public static int targetFrameRate;
		public static void LoadLevel(string name) { Engine.sLevelToLoad = name; }
		public static void Quit() { Engine.quit = true; }
		public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }
	}

	public static class Resources {
		// The prefab that the host registered under that name, or null.
		public static Object Load(string name) {
			return Engine.sPrefabs.TryGetValue(name, out Action<GameObject> build) ? new Object { name = name, mPrefab = build } : null;
		}
	}

	public static class PlayerPrefs {
		internal static Dictionary<string, int> sInts = new Dictionary<string, int>();
		public static int GetInt(string key) { return sInts.TryGetValue(key, out int value) ? value : 0; }
		public static void SetInt(string key, int value) { sInts[key] = value; }
	}

	public enum KeyCode { None = 0, Escape = 27 }

	public static class Input {
		internal static bool sHeld, sWasHeld;
		internal static KeyCode sKey;
		public static Vector3 mousePosition { get; internal set; }
		public static bool GetMouseButtonDown(int button) { return sHeld && !sWasHeld; }
		public static bool GetMouseButton(int button) { return sHeld; }
		public static bool GetKey(KeyCode key) { return key == sKey; }
	}

	public static class Screen {
		public static int width { get { return 480; } }
		public static int height { get { return 800; } }
	}

	public static class Time {
		public static float deltaTime { get { return 1 / 60f; } }
		public static float time { get; internal set; }
	}

	public static class Debug {
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public class WaitForSeconds {
		internal float mSeconds;
		public WaitForSeconds(float seconds) { mSeconds = seconds; }
	}
}

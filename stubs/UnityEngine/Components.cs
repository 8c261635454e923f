// Stand-in for the Unity engine's built-in components, not Unity itself: GUI elements, text, textures,
// renderer, sound, camera and a simple physics body, with only the members that the game's scripts use.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public class GUITexture : Component {
		public Texture texture;
		public Color color;

		// The box of transform.position in viewport units, localScale as a fraction of the screen.
		public bool HitTest(Vector3 screenPoint) {
			Vector3 at = transform.position, size = transform.localScale;
			return Math.Abs(screenPoint.x / Screen.width - at.x) <= size.x / 2
				&& Math.Abs(screenPoint.y / Screen.height - at.y) <= size.y / 2;
		}
	}

	public class GUIText : Component {
		public string text = "";
	}

	public class TextMesh : Component {
		public string text = "";
	}

	// A blank placeholder: a name and a size, no pixels.
	public class Texture : Object {
		public int width, height;
	}

	public class Texture2D : Texture {
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class Material {
		public Color color;
		public void SetColor(string propertyName, Color color) { this.color = color; }
	}

	public class Renderer : Component {
		public Material material = new Material();
	}

	// Silent.
	public class AudioSource : Component {
		public void Play() { }
	}

	public class Camera : Component {
		public float fieldOfView = 60;

		public static Camera main {
			get {
				foreach (GameObject go in Engine.sObjects) {
					Camera camera = go.GetComponent<Camera>();
					if (camera) return camera;
				}
				return null;
			}
		}
	}

	public class Rigidbody : Component {
		public Vector3 velocity;
		public float mass = 1;
		internal bool mAwake = true;
		internal Vector3 mForce;
		internal HashSet<Collider> mTouching = new HashSet<Collider>();

		public void Sleep() { mAwake = false; }

		public void AddForce(Vector3 force) {
			mForce += force;
			mAwake = true;
		}

		// Wakes the body; the stand-in does not spin it.
		public void AddRelativeTorque(Vector3 torque) { mAwake = true; }
	}

	// A box of size around its object's position.
	public class Collider : Component {
		public Vector3 size = new Vector3(1, 1, 1);
		public bool isTrigger;

		internal bool Overlaps(Collider other) {
			Vector3 a = transform.position, b = other.transform.position;
			return Math.Abs(a.x - b.x) * 2 <= size.x + other.size.x && Math.Abs(a.y - b.y) * 2 <= size.y + other.size.y
				&& Math.Abs(a.z - b.z) * 2 <= size.z + other.size.z;
		}
	}

	public class Collision {
		public GameObject gameObject;
	}
}

// Stand-in for the Unity engine, not the engine: the host's part that the engine's player does, shared
// by the example and the tests. The host builds a scene by making objects and setting their fields as
// the scene file would, then steps frames and moves the mouse.
using System.Collections.Generic;

namespace UnityEngine {

	public static class Host {
		public const float frameTime = 0.02f;

		private static GameObject hovered;
		private static GameObject pressed;
		private static bool wasDown;

		/// <summary>
		/// Empties the scene, the assets, the mouse and PlayerPrefs, as a fresh start of the game.
		/// </summary>
		public static void Reset () {
			foreach (GameObject gameObject in GameObject.scene.ToArray()) {
				gameObject.Remove(true);
			}
			GameObject.destroying.Clear();
			Resources.assets.Clear();
			PlayerPrefs.values.Clear();
			Input.mouseDown = wasDown = false;
			hovered = pressed = null;
		}

		/// <summary>
		/// Takes a prefab out of the scene: it stays an asset to copy with Instantiate.
		/// </summary>
		public static GameObject AddAsset (GameObject prefab) {
			prefab.Remove(false);
			return prefab;
		}

		public static void AddResource (string path, GameObject prefab) {
			Resources.assets[path] = AddAsset(prefab);
		}

		/// <summary>
		/// One frame: Awake on every new component, then Start, then the mouse messages, then Update,
		/// each on active objects only; then what was destroyed leaves the scene.
		/// </summary>
		public static void Frame () {
			Time.deltaTime = frameTime;
			foreach (MonoBehaviour behaviour in behaviours()) {
				if (!behaviour.awoken && behaviour.gameObject.activeInHierarchy) {
					behaviour.awoken = true;
					GameObject.Invoke(behaviour, "Awake", new object[0]);
				}
			}
			foreach (MonoBehaviour behaviour in behaviours()) {
				if (!behaviour.started && behaviour.enabled && behaviour.gameObject.activeInHierarchy) {
					behaviour.started = true;
					GameObject.Invoke(behaviour, "Start", new object[0]);
				}
			}
			mouse();
			foreach (MonoBehaviour behaviour in behaviours()) {
				if (behaviour.started && behaviour.enabled && behaviour.gameObject.activeInHierarchy) {
					GameObject.Invoke(behaviour, "Update", new object[0]);
				}
			}
			foreach (GameObject gameObject in GameObject.destroying) {
				gameObject.Remove(true);
			}
			GameObject.destroying.Clear();
		}

		public static void Frames (int count) {
			for (int i = 0; i < count; i++) {
				Frame();
			}
		}

		public static void RunFor (float seconds) {
			Frames((int)System.Math.Ceiling(seconds / frameTime));
		}

		/// <summary>
		/// Puts the mouse over a point of the world, with the left button held or not; the next frame
		/// turns it into the mouse messages.
		/// </summary>
		public static void Mouse (Vector3 worldPoint, bool down) {
			Input.mousePosition = Camera.main.WorldToScreenPoint(worldPoint);
			Input.mouseDown = down;
		}

		/// <summary>
		/// Presses the left button over the object for a frame and releases it for the next.
		/// </summary>
		public static void Click (GameObject target) {
			Mouse(target.transform.position, true);
			Frame();
			Mouse(target.transform.position, false);
			Frame();
		}

		private static List<MonoBehaviour> behaviours () {
			List<MonoBehaviour> found = new List<MonoBehaviour>();
			foreach (GameObject gameObject in GameObject.scene.ToArray()) {
				foreach (Component component in gameObject.components) {
					if (component is MonoBehaviour) {
						found.Add((MonoBehaviour)component);
					}
				}
			}
			return found;
		}

		/// <summary>
		/// OnMouseEnter and OnMouseExit as the object under the mouse changes, OnMouseDown to it when
		/// the button goes down, and OnMouseUp to that same object when it goes up.
		/// </summary>
		private static void mouse () {
			if (Camera.main == null) {
				return;
			}
			Collider2D collider = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero).collider;
			GameObject over = collider == null ? null : collider.gameObject;
			if (over != hovered) {
				send(hovered, "OnMouseExit");
				send(over, "OnMouseEnter");
				hovered = over;
			}
			if (Input.mouseDown && !wasDown) {
				pressed = over;
				send(pressed, "OnMouseDown");
			}
			else if (!Input.mouseDown && wasDown) {
				send(pressed, "OnMouseUp");
				pressed = null;
			}
			wasDown = Input.mouseDown;
		}

		private static void send (GameObject target, string methodName) {
			if (target != null) {
				target.Call(methodName, new object[0]);
			}
		}
	}
}

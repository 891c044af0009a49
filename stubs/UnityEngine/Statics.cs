// Stand-in for the Unity engine, not the engine: the engine's statics that the game's scripts use.
// PlayerPrefs are kept in memory; a level load builds no scene, as there are no scene files.
using System.Collections.Generic;

namespace UnityEngine {

	public static class Time {
		public static float deltaTime { get; internal set; }
	}

	public static class Input {
		internal static bool mouseDown;

		public static Vector3 mousePosition { get; internal set; }

		public static bool GetMouseButton (int button) {
			return button == 0 && mouseDown;
		}
	}

	public static class Screen {
		public static int width { get { return 640; } }

		public static int height { get { return 960; } }
	}

	public static class Mathf {
		public static int RoundToInt (float f) {
			return (int)System.Math.Round(f);
		}
	}

	public static class Random {
		private static System.Random generator = new System.Random();

		/// <summary>
		/// A whole number from min up to, but not including, max.
		/// </summary>
		public static int Range (int min, int max) {
			return generator.Next(min, max);
		}
	}

	public static class Debug {
		public static void Log (object message) {
			System.Console.WriteLine(message);
		}
	}

	public struct RaycastHit2D {
		public Collider2D collider;
	}

	public static class Physics2D {
		/// <summary>
		/// The front (lowest z) enabled box collider of an active object under the point.
		/// </summary>
		public static RaycastHit2D Raycast (Vector2 origin, Vector2 direction) {
			RaycastHit2D hit = new RaycastHit2D();
			foreach (GameObject gameObject in GameObject.scene) {
				BoxCollider2D box = gameObject.GetComponent<BoxCollider2D>();
				if (box != null && box.enabled && gameObject.activeInHierarchy && box.bounds.Contains(origin)
					&& (hit.collider == null || box.transform.position.z < hit.collider.transform.position.z)) {
					hit.collider = box;
				}
			}
			return hit;
		}
	}

	public static class PlayerPrefs {
		internal static Dictionary<string, string> values = new Dictionary<string, string>();

		public static bool HasKey (string key) {
			return values.ContainsKey(key);
		}

		public static string GetString (string key) {
			return HasKey(key) ? values[key] : "";
		}

		public static void SetString (string key, string value) {
			values[key] = value;
		}

		public static void DeleteKey (string key) {
			values.Remove(key);
		}
	}

	public static class Application {
		public static string loadedLevelName { get; private set; }

		/// <summary>
		/// Every object not kept by DontDestroyOnLoad leaves the scene; the host builds the new one.
		/// </summary>
		public static void LoadLevel (string name) {
			loadedLevelName = name;
			foreach (GameObject gameObject in GameObject.scene.ToArray()) {
				if (!isKept(gameObject.transform)) {
					gameObject.Remove(true);
				}
			}
		}

		private static bool isKept (Transform transform) {
			return transform.gameObject.kept || (transform.parent != null && isKept(transform.parent));
		}
	}

	public static class Resources {
		internal static Dictionary<string, Object> assets = new Dictionary<string, Object>();

		/// <summary>
		/// The asset the host registered under that path, else null, as for a missing asset.
		/// </summary>
		public static Object Load (string path) {
			return assets.ContainsKey(path) ? assets[path] : null;
		}
	}
}

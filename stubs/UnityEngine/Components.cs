// Stand-in for the Unity engine, not the engine: the built-in components that the game's scripts use,
// keeping what they are told; nothing is drawn or heard.
using System.Collections.Generic;

namespace UnityEngine {

	public class Sprite : Object {
	}

	public class SpriteRenderer : Component {
		public Sprite sprite;
		public Color color = new Color(1, 1, 1, 1);
	}

	public class TextMesh : Component {
		public string text = "";
		public Color color = new Color(1, 1, 1, 1);
		public float characterSize = 1;
	}

	public class Animator : Behaviour {
		internal Dictionary<string, bool> parameters = new Dictionary<string, bool>();
		public string state;

		public void SetTrigger (string name) {
			parameters[name] = true;
		}

		public void SetBool (string name, bool value) {
			parameters[name] = value;
		}

		public bool GetBool (string name) {
			return parameters.ContainsKey(name) && parameters[name];
		}

		public void CrossFade (string stateName, float transitionDuration) {
			state = stateName;
		}
	}

	public class AudioSource : Behaviour {
		public float volume = 1;
		public bool mute;
		public bool isPlaying;

		public void Play () {
			isPlaying = true;
		}
	}

	public class Collider2D : Behaviour {
	}

	/// <summary>
	/// A box of size (scaled by the object's localScale) centred on the object.
	/// </summary>
	public class BoxCollider2D : Collider2D {
		public Vector2 size = new Vector2(1, 1);

		public Bounds bounds {
			get { return new Bounds(transform.position, new Vector3(size.x * transform.localScale.x, size.y * transform.localScale.y, 0)); }
		}
	}

	/// <summary>
	/// An orthographic camera looking along +z that fills the screen.
	/// </summary>
	public class Camera : Behaviour {
		public float orthographicSize = 5;

		public static Camera main {
			get {
				foreach (GameObject gameObject in GameObject.scene) {
					Camera camera = gameObject.GetComponent<Camera>();
					if (camera != null && gameObject.activeInHierarchy) {
						return camera;
					}
				}
				return null;
			}
		}

		public float pixelWidth { get { return Screen.width; } }

		public float pixelHeight { get { return Screen.height; } }

		private Vector3 halfView { get { return new Vector3(orthographicSize * pixelWidth / pixelHeight, orthographicSize, 0); } }

		public Vector3 WorldToScreenPoint (Vector3 position) {
			Vector3 corner = transform.position - halfView;
			return new Vector3((position.x - corner.x) / (2 * halfView.x) * pixelWidth, (position.y - corner.y) / (2 * halfView.y) * pixelHeight, position.z - transform.position.z);
		}

		public Vector3 ScreenToWorldPoint (Vector3 position) {
			Vector3 corner = transform.position - halfView;
			return new Vector3(corner.x + position.x / pixelWidth * 2 * halfView.x, corner.y + position.y / pixelHeight * 2 * halfView.y, transform.position.z + position.z);
		}
	}
}

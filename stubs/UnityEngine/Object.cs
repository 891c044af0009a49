// Stand-in for the Unity engine, not the engine: the scene objects, components and messages that the
// game's scripts use, with only the members that they call.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine {

	/// <summary>
	/// Base of everything in a scene. As in Unity, a destroyed object compares equal to null.
	/// </summary>
	public class Object {
		internal bool destroyed;

		public virtual string name { get; set; }

		internal virtual bool isDestroyed { get { return destroyed; } }

		/// <summary>
		/// Casts to GameObject, so a component passed in throws here; Unity's Instantiate also
		/// takes a component, copies its whole object and returns the copied component.
		/// </summary>
		public static Object Instantiate (Object original) {
			return ((GameObject)original).Clone();
		}

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			GameObject copy = ((GameObject)original).Clone();
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		/// <summary>
		/// As in Unity, the object is destroyed once the current frame's Updates have run.
		/// </summary>
		public static void Destroy (Object obj) {
			// A component passed in throws on the cast here, where Unity would remove just that
			// component.
			GameObject.destroying.Add((GameObject)obj);
		}

		public static void DontDestroyOnLoad (Object target) {
			((GameObject)target).kept = true;
		}

		public static Object[] FindObjectsOfType (Type type) {
			List<Object> found = new List<Object>();
			foreach (GameObject gameObject in GameObject.scene) {
				if (gameObject.activeInHierarchy) {
					found.AddRange(gameObject.components.FindAll(type.IsInstanceOfType));
				}
			}
			return found.ToArray();
		}

		public static bool operator == (Object a, Object b) {
			bool aNull = (object)a == null || a.isDestroyed;
			bool bNull = (object)b == null || b.isDestroyed;
			return aNull || bNull ? aNull == bNull : (object)a == (object)b;
		}

		public static bool operator != (Object a, Object b) {
			return !(a == b);
		}

		public override bool Equals (object other) {
			return base.Equals(other);
		}

		public override int GetHashCode () {
			return base.GetHashCode();
		}
	}

	public class Component : Object {
		internal GameObject owner;

		public GameObject gameObject { get { return owner; } }

		public Transform transform { get { return owner.transform; } }

		public override string name { get { return owner.name; } set { owner.name = value; } }

		internal override bool isDestroyed { get { return owner.destroyed; } }

		public T GetComponent<T> () where T : Component {
			return owner.GetComponent<T>();
		}

		public void SendMessage (string methodName) {
			owner.SendMessage(methodName);
		}

		public void SendMessage (string methodName, object value) {
			owner.SendMessage(methodName, value);
		}

		/// <summary>
		/// A memberwise copy shares list, array and other reference fields with the original,
		/// except the animator's parameters and fields Clone repoints; Unity's Instantiate gives
		/// the copy its own copies of serialized arrays and lists.
		/// </summary>
		internal Component CopyTo (GameObject copyOwner) {
			Component copy = (Component)MemberwiseClone();
			copy.owner = copyOwner;
			MonoBehaviour behaviour = copy as MonoBehaviour;
			if (behaviour != null) {
				behaviour.awoken = false;
				behaviour.started = false;
			}
			Animator animator = copy as Animator;
			if (animator != null) {
				animator.parameters = new Dictionary<string, bool>(animator.parameters);
			}
			return copy;
		}
	}

	public class Behaviour : Component {
		/// <summary>
		/// A plain field: when off, it only stops Start and Update in Host.Frame; Unity also sends
		/// OnDisable and OnEnable when it changes.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken;
		internal bool started;

		public static void print (object message) {
			Debug.Log(message);
		}
	}

	public sealed class GameObject : Object {
		/// <summary>
		/// Every object of the loaded scene, in the order made.
		/// </summary>
		internal static List<GameObject> scene = new List<GameObject>();
		internal static List<GameObject> destroying = new List<GameObject>();

		internal List<Component> components = new List<Component>();
		internal bool kept;
		private bool active = true;
		private Transform ownTransform;

		public GameObject (string name) {
			this.name = name;
			ownTransform = AddComponent<Transform>();
			scene.Add(this);
		}

		public Transform transform { get { return ownTransform; } }

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy {
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		/// <summary>
		/// Only the flag changes; Unity also sends OnEnable or OnDisable to the object's
		/// behaviours.
		/// </summary>
		public void SetActive (bool value) {
			active = value;
		}

		public T GetComponent<T> () where T : Component {
			return (T)components.Find(component => component is T);
		}

		public T GetComponentInChildren<T> () where T : Component {
			T found = GetComponent<T>();
			for (int i = 0; found == null && i < transform.children.Count; i++) {
				found = transform.children[i].gameObject.GetComponentInChildren<T>();
			}
			return found;
		}

		public T AddComponent<T> () where T : Component, new() {
			T component = new T();
			component.owner = this;
			components.Add(component);
			return component;
		}

		public void SendMessage (string methodName) {
			SendMessage(methodName, null, new object[0]);
		}

		public void SendMessage (string methodName, object value) {
			SendMessage(methodName, value, new object[] { value });
		}

		private void SendMessage (string methodName, object value, object[] arguments) {
			if (!Call(methodName, arguments)) {
				// A missing receiver is only logged here; in Unity the default RequireReceiver
				// option reports it as an error.
				Debug.Log("SendMessage " + methodName + " has no receiver!");
			}
		}

		/// <summary>
		/// Calls the method of that name, of any visibility and inherited too, taking no argument
		/// or the one given, on every component of this object while it is active.
		/// </summary>
		internal bool Call (string methodName, object[] arguments) {
			bool received = false;
			foreach (Component component in components.ToArray()) {
				received |= Invoke(component, methodName, arguments);
			}
			return received;
		}

		internal static bool Invoke (Component component, string methodName, object[] arguments) {
			MethodInfo method = FindMethod(component.GetType(), methodName, arguments);
			if (method == null || !component.gameObject.activeInHierarchy || component.gameObject.destroyed) {
				return false;
			}
			try {
				method.Invoke(component, method.GetParameters().Length == 0 ? null : arguments);
			} catch (TargetInvocationException e) {
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
			return true;
		}

		private static MethodInfo FindMethod (Type type, string methodName, object[] arguments) {
			for (; type != null; type = type.BaseType) {
				foreach (MethodInfo method in type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					ParameterInfo[] parameters = method.GetParameters();
					if (method.Name == methodName && (parameters.Length == 0
						|| (parameters.Length == 1 && arguments.Length == 1 && parameters[0].ParameterType.IsInstanceOfType(arguments[0])))) {
						return method;
					}
				}
			}
			return null;
		}

		public static GameObject Find (string name) {
			return scene.Find(gameObject => gameObject.name == name && gameObject.activeInHierarchy);
		}

		/// <summary>
		/// Takes this object and its children out of the scene; destroyed, they compare equal to null.
		/// </summary>
		internal void Remove (bool destroy) {
			destroyed = destroy;
			scene.Remove(this);
			foreach (Transform child in transform.children) {
				child.gameObject.Remove(destroy);
			}
		}

		/// <summary>
		/// Copies this object, its children and their components into the scene; fields of the
		/// copied components that point into this hierarchy point into the copy's.
		/// </summary>
		internal GameObject Clone () {
			Dictionary<object, object> copies = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			GameObject copy = CopyTree(this, copies);
			copy.name = name + "(Clone)";
			foreach (object copied in copies.Values) {
				for (Type type = copied.GetType(); copied is MonoBehaviour && type != typeof(MonoBehaviour); type = type.BaseType) {
					foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
						object value = field.GetValue(copied);
						if (value != null && copies.ContainsKey(value)) {
							field.SetValue(copied, copies[value]);
						}
					}
				}
			}
			return copy;
		}

		private static GameObject CopyTree (GameObject original, Dictionary<object, object> copies) {
			GameObject copy = new GameObject(original.name);
			copy.active = original.active;
			copy.transform.position = original.transform.position;
			copy.transform.localScale = original.transform.localScale;
			copy.transform.rotation = original.transform.rotation;
			copies[original] = copy;
			copies[original.transform] = copy.transform;
			foreach (Component component in original.components) {
				if (!(component is Transform)) {
					Component copiedComponent = component.CopyTo(copy);
					copy.components.Add(copiedComponent);
					copies[component] = copiedComponent;
				}
			}
			foreach (Transform child in original.transform.children) {
				CopyTree(child.gameObject, copies).transform.parent = copy.transform;
			}
			return copy;
		}
	}

	/// <summary>
	/// World position, with children moving along with their parent; rotation is kept, not applied.
	/// </summary>
	public class Transform : Component {
		private Vector3 worldPosition;
		private Transform parentTransform;
		internal List<Transform> children = new List<Transform>();

		public Vector3 localScale = new Vector3(1, 1, 1);
		public Quaternion rotation;

		public Vector3 position {
			get { return worldPosition; }
			set {
				Vector3 change = value - worldPosition;
				worldPosition = value;
				foreach (Transform child in children) {
					child.position = child.position + change;
				}
			}
		}

		public Transform parent {
			get { return parentTransform; }
			set {
				if (parentTransform != null) {
					parentTransform.children.Remove(this);
				}
				parentTransform = value;
				if (value != null) {
					value.children.Add(this);
				}
			}
		}

		public void Translate (Vector3 translation) {
			position = position + translation;
		}

		public Transform FindChild (string name) {
			return children.Find(child => child.name == name);
		}
	}
}

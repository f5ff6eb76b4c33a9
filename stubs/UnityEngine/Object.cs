// A stand-in for the Unity engine: the scene's objects and their components, only as the scripts use them.
using System.Reflection;
using N = System.Numerics;

namespace UnityEngine {
	public class Object {
		public string name;

		public static GameObject Instantiate (GameObject original, Vector3 position, Quaternion rotation) {
			var clone = new GameObject (original.name + "(Clone)") { tag = original.tag };
			// Copies only this object's own components, shallowly, skipping its Transform; Unity
			// also clones child objects.
			foreach (var component in original.components.Skip (1)) {
				var copy = (Component)component.MemberwiseClone ();
				copy.gameObject = clone;
				clone.components.Add (copy);
			}
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			clone.SendMessage ("Awake");
			clone.awake = true;
			return clone;
		}

		/// <summary>
		/// Removes the object at once, and not its children; Unity destroys at the end of the frame
		/// and takes children with it.
		/// </summary>
		public static void Destroy (GameObject obj) {
			obj.live = false;
			GameObject.scene.Remove (obj);
		}

		public static T[] FindObjectsOfType<T> () where T : Object {
			return GameObject.scene.SelectMany (g => g.components).OfType<T> ().ToArray ();
		}
	}

	public class GameObject : Object {
		internal static List<GameObject> scene = new ();
		internal List<Component> components = new ();
		internal bool live = true, awake, started;
		public string tag = "Untagged";
		public Transform transform;

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			scene.Add (this);
		}

		public T AddComponent<T> () where T : Component, new () {
			var component = new T { gameObject = this };
			components.Add (component);
			return component;
		}

		public T GetComponent<T> () {
			return components.OfType<T> ().FirstOrDefault ();
		}

		public T[] GetComponents<T> () {
			return components.OfType<T> ().ToArray ();
		}

		public static GameObject Find (string name) {
			return scene.Find (g => g.name == name);
		}

		public void SendMessage (string methodName, object value = null) {
			foreach (var script in GetComponents<MonoBehaviour> ()) {
				var method = script.GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (live && method != null) {
					method.Invoke (script, method.GetParameters ().Length > 0 ? new[] { value } : null);
				}
			}
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform => gameObject.transform;

		public T GetComponent<T> () {
			return gameObject.GetComponent<T> ();
		}

		public T[] GetComponents<T> () {
			return gameObject.GetComponents<T> ();
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		public static void print (object message) {
			Console.WriteLine (message);
		}
	}

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Transform parent;
		public Vector3 forward => rotation * new Vector3 (0, 0, 1);
		public Vector3 up => rotation * new Vector3 (0, 1, 0);

		/// <summary>
		/// Only records the parent; unlike Unity, the child's position does not follow it.
		/// </summary>
		public void SetParent (Transform p) {
			parent = p;
		}

		public void Rotate (Vector3 eulers) {
			rotation *= Quaternion.Euler (eulers.x, eulers.y, eulers.z);
		}

		public Vector3 InverseTransformPoint (Vector3 p) {
			return N.Vector3.Transform (p - position, N.Quaternion.Inverse (rotation));
		}
	}
}

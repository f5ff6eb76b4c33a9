// A stand-in for the Unity engine: frames, time, input, scenes, box physics, sound, camera and UI,
// only as the scripts use them, with the few members that the host sets to play them.
using UnityEngine.SceneManagement;

namespace UnityEngine {
	public static class Time {
		public static float time;
		/// <summary>
		/// It is fixed at 0.02 for every frame here, unlike Unity, where deltaTime follows the real
		/// frame time.
		/// </summary>
		public const float deltaTime = 0.02f;
	}

	public static class Input {
		public static HashSet<string> buttons = new ();
		public static Dictionary<string, float> axes = new ();
		internal static HashSet<string> last = new ();

		public static bool GetButton (string buttonName) => buttons.Contains (buttonName);
		public static bool GetButtonDown (string buttonName) => GetButton (buttonName) && !last.Contains (buttonName);
		public static bool GetButtonUp (string buttonName) => last.Contains (buttonName) && !GetButton (buttonName);
		/// <summary>
		/// Returns the typed value as is, or 0 for a name never set; Unity smooths keyboard axes
		/// and throws for an axis that is not set up.
		/// </summary>
		public static float GetAxis (string axisName) => axes.GetValueOrDefault (axisName);
	}

	public static class Application {
		public static string loadedLevelName;
		public static bool isPlaying = true;

		/// <summary>
		/// Here Quit only clears isPlaying, which Program's loops check; Unity closes the player
		/// instead.
		/// </summary>
		public static void Quit () {
			isPlaying = false;
		}
	}

	public static class PlayerLoop {
		// Plays one frame, then loads the scene that was asked for during it.
		public static void Step () {
			var now = GameObject.scene.ToArray ();
			foreach (var g in now.Where (g => !g.started)) {
				if (!g.awake) {
					g.SendMessage ("Awake");
				}
				g.SendMessage ("Start");
				g.awake = g.started = true;
			}
			// FixedUpdate runs once per frame here; Unity may run it zero or several times in one
			// frame.
			foreach (var g in now) {
				g.SendMessage ("FixedUpdate");
			}
			Rigidbody.Simulate ();
			foreach (var g in now) {
				g.SendMessage ("Update");
			}
			Time.time += Time.deltaTime;
			Input.last = new (Input.buttons);
			var name = SceneManager.pending;
			if (name != null) {
				foreach (var g in GameObject.scene.ToArray ()) {
					Object.Destroy (g);
				}
				SceneManager.pending = null;
				Application.loadedLevelName = name;
				SceneManager.builders [name] ();
			}
		}
	}

	public class Rigidbody : Component {
		static HashSet<(Collider, Collider)> touching = new ();
		public Vector3 velocity, centerOfMass;
		public float mass = 1;
		public bool isKinematic;
		Vector3 force;

		public void AddForce (Vector3 force) {
			this.force += force;
		}

		// Moves each body that is not kinematic, then meets its colliders with every other one as boxes.
		internal static void Simulate () {
			var colliders = Object.FindObjectsOfType<Collider> ().Where (c => c.enabled).ToArray ();
			foreach (var body in Object.FindObjectsOfType<Rigidbody> ().Where (b => !b.isKinematic)) {
				var t = body.transform;
				body.velocity += (body.force / body.mass + new Vector3 (0, -9.81f, 0)) * Time.deltaTime;
				t.position += body.velocity * Time.deltaTime;
				body.force = Vector3.zero;
				foreach (var a in body.GetComponents<Collider> ().Where (c => c.enabled)) {
					foreach (var b in colliders.Where (c => c.gameObject != body.gameObject)) {
						var d = b.transform.position - t.position;
						var reach = (a.size + b.size) / 2;
						if (Math.Abs (d.x) > reach.x || Math.Abs (d.y) > reach.y || Math.Abs (d.z) > reach.z) {
							touching.Remove ((a, b));
							touching.Remove ((b, a));
							continue;
						}
						var solid = !a.isTrigger && !b.isTrigger;
						if (!touching.Contains ((b, a)) && touching.Add ((a, b))) {
							var message = solid ? "OnCollisionEnter" : "OnTriggerEnter";
							body.gameObject.SendMessage (message, solid ? new Collision { gameObject = b.gameObject } : b);
							b.gameObject.SendMessage (message, solid ? new Collision { gameObject = body.gameObject } : a);
						}
						if (solid && body.velocity.y < 0) {
							t.position.y = b.transform.position.y + reach.y;
							body.velocity.y = 0;
						}
					}
				}
			}
		}
	}

	public class Collider : Behaviour {
		public bool isTrigger;
		public Vector3 size = new (1, 1, 1);
	}

	public class CapsuleCollider : Collider {
	}

	public class Collision {
		public GameObject gameObject;
	}

	public class AudioSource : Behaviour {
		public bool isPlaying;

		public void Play () {
			isPlaying = true;
			Console.WriteLine ($"play {gameObject.name} {Array.IndexOf (GetComponents<AudioSource> (), this)}");
		}
	}

	public static class AudioListener {
		public static float volume = 1;
	}

	public class Animator : Behaviour {
		Dictionary<string, object> parameters = new ();

		public void SetBool (string name, bool value) {
			parameters [name] = value;
		}

		public void SetFloat (string name, float value) {
			parameters [name] = value;
		}
	}

	public class Camera : Behaviour {
		public Color backgroundColor;
	}

	public class Texture : Object {
	}
}

namespace UnityEngine.UI {
	public class RawImage : Behaviour {
		public Texture texture;
	}

	public class Text : Behaviour {
		public string text = "";
	}
}

namespace UnityEngine.SceneManagement {
	public static class SceneManager {
		public static Dictionary<string, Action> builders = new ();
		internal static string pending;

		public static void LoadScene (string sceneName) {
			pending = sceneName;
		}
	}
}

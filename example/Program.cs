using System;
using UnityEngine;
using UnityEngine.UI;

// Does the player's part: loads MainMenu, plays typed lines as frames and prints what the screen shows after each.
public static class Program {

	static void Main () {
		Begin ();
		string line;
		while (Application.isPlaying && (line = Console.ReadLine ()) != null) {
			Console.WriteLine (Play (line));
		}
	}

	// Empties the scene and loads MainMenu, at time 0 and full volume.
	public static void Begin () {
		foreach (var t in GameObject.FindObjectsOfType<Transform> ()) {
			GameObject.Destroy (t.gameObject);
		}
		Scenes.Register ();
		Input.buttons = new ();
		UnityEngine.SceneManagement.SceneManager.LoadScene ("MainMenu");
		PlayerLoop.Step ();
		Time.time = 0;
		AudioListener.volume = 1;
		Application.isPlaying = true;
	}

	// Plays "[frames] [Button ...] [Axis=value ...]", or presses a UI button with "click Method [argument]".
	public static string Play (string line) {
		var words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		var frames = 1;
		Input.buttons = new ();
		Input.axes = new ();
		if (words.Length > 1 && words [0] == "click") {
			GameObject.Find ("Menu").SendMessage (words [1], words.Length > 2 ? words [2] : null);
		} else {
			foreach (var word in words) {
				var axis = word.Split ('=');
				if (axis.Length == 2) {
					Input.axes [axis [0]] = float.Parse (axis [1]);
				} else if (int.TryParse (word, out var count)) {
					frames = count;
				} else {
					Input.buttons.Add (word);
				}
			}
		}
		for (int i = 0; i < frames && Application.isPlaying; i++) {
			PlayerLoop.Step ();
		}
		return Screen ();
	}

	// One line of what the screen shows; the part from rider= on only where the scene has a rider.
	static string Screen () {
		var screen = $"{Application.loadedLevelName} t={Time.time:F2} volume={AudioListener.volume}";
		var rider = GameObject.Find ("Rider");
		if (rider == null) {
			return screen;
		}
		var camera = GameObject.Find ("Main Camera");
		var sky = camera.GetComponent<Camera> ().backgroundColor;
		var image = GameObject.Find ("Player_1_Image").GetComponent<RawImage> ();
		return screen + $" rider={rider.transform.position} camera={camera.transform.position} sky=({sky.r:F2}, {sky.g:F2}, {sky.b:F2})"
			+ $" score={Shown ("Score")} trick={Shown ("TrickScore")} hi={Shown ("HiScore")} image={(image.enabled ? image.texture.name : "-")}"
			+ $" ramps={GameObject.FindObjectsOfType<RampType> ().Length} minions={GameObject.FindObjectsOfType<MinionType> ().Length}";
	}

	static string Shown (string hud) {
		var text = GameObject.Find ("Player_1_" + hud).GetComponent<Text> ().text;
		return text == "" ? "-" : text;
	}
}

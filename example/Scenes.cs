/*
 * Registers the Game and MainMenu builders by name and, when one runs, creates that scene's
 * objects in code with their components and settings. PlayerLoop.Step destroys the old scene's
 * objects, then calls the builder at the end of the frame in which LoadScene named it. Game first
 * makes minion and ramp originals and takes them out of the scene, then hands them on by reference
 * before building the rider, HUD, camera, wall and menu.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// Does the editor's part: builds the game's scenes in code. The art is blank placeholders: a Texture with a name.
public static class Scenes {

	public static void Register () {
		// Step indexes this dictionary with the requested name, so a name missing here throws
		// KeyNotFoundException when that scene loads.
		SceneManager.builders ["MainMenu"] = MainMenu;
		SceneManager.builders ["Game"] = Game;
	}

	static void MainMenu () {
		new GameObject ("Menu").AddComponent<MenuUI> ();
	}

	static void Game () {
		// Prefabs are built, then taken out of the scene: only their clones play.
		var minions = new GameObject [5];
		for (int i = 0; i < minions.Length; i++) {
			minions [i] = new GameObject ("Minion_" + i) { tag = "Minion" };
			minions [i].AddComponent<Rigidbody> ().isKinematic = true;
			var trigger = minions [i].AddComponent<CapsuleCollider> ();
			trigger.isTrigger = true;
			// Rigidbody.Simulate skips this disabled capsule because it only meets enabled
			// colliders, so the minion touches others through its unit box Collider.
			trigger.enabled = false;
			minions [i].AddComponent<Collider> ();
			minions [i].AddComponent<MinionType> ();
			// Destroy takes the original out of GameObject.scene, so it gets no frame messages and
			// FindObjectsOfType misses it, while the array still holds it for cloning.
			GameObject.Destroy (minions [i]);
		}
		var ramps = new GameObject [2];
		for (int i = 0; i < ramps.Length; i++) {
			ramps [i] = new GameObject ("Ramp_" + i);
			var ramp = ramps [i].AddComponent<RampType> ();
			ramp.PieceLength = 20;
			ramp.isEnabled = true;
			ramp.Minions = minions;
			// The box is 32 wide, 1 tall and 20 long to match PieceLength; the tests check that
			// pieces sit 20 apart along z.
			ramps [i].AddComponent<Collider> ().size = new Vector3 (32, 1, 20);
			GameObject.Destroy (ramps [i]);
		}

		var spawner = new GameObject ("Ramps");
		spawner.AddComponent<AudioSource> ();
		spawner.AddComponent<AudioSource> ();
		spawner.AddComponent<RampSpawner> ().EasyRamps = ramps;

		foreach (var text in new[] { "Score", "TrickScore", "HiScore" }) {
			new GameObject ("Player_1_" + text).AddComponent<Text> ();
		}
		new GameObject ("Player_1_Image").AddComponent<RawImage> ().enabled = false;

		var rider = new GameObject ("Rider") { tag = "Player" };
		rider.transform.position = new Vector3 (0, 5, 0);
		rider.AddComponent<Rigidbody> ();
		rider.AddComponent<Collider> ();
		for (int i = 0; i < 13; i++) {
			rider.AddComponent<AudioSource> ();
		}
		rider.AddComponent<Animator> ();
		var centerOfMass = new GameObject ("CenterOfMass");
		// This is 0.5 above the rider's 5, which the tests expect to read as centerOfMass (0, 0.5,
		// 0).
		centerOfMass.transform.position = new Vector3 (0, 5.5f, 0);
		centerOfMass.transform.SetParent (rider.transform);
		var skater = rider.AddComponent<SkaterType> ();
		skater.PlayerNumber = 1;
		skater.Animtro = rider;
		skater.centerOfMass = centerOfMass;
		skater.TextureLanded = Enumerable.Range (0, 7).Select (i => new Texture { name = "Landed_" + i }).ToArray ();
		skater.StackedImage = new Texture { name = "Stacked" };

		var camera = new GameObject ("Main Camera");
		camera.AddComponent<Camera> ();
		camera.AddComponent<ChaseCamera> ().Player = rider;
		var sky = camera.AddComponent<SkyColorChange> ();
		sky.A_Colour = new Color (0.5f, 0.8f, 1);
		sky.B_Colour = new Color (0.05f, 0.02f, 0.2f);

		var wall = new GameObject ("Wall");
		wall.transform.position = new Vector3 (0, 1, 100);
		var wallCollider = wall.AddComponent<Collider> ();
		wallCollider.isTrigger = true;
		wallCollider.size = new Vector3 (32, 2, 1);
		wall.AddComponent<StackTrigger> ();

		var menu = new GameObject ("Menu");
		menu.AddComponent<MenuUI> ();
		menu.AddComponent<ResetGame> ();
	}
}

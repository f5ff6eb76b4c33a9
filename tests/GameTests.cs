/*
 * Plays the whole game through Program.Begin and Program.Play, using the same lines a player would
 * type, and checks the rider, HUD, camera, sky, sounds and scene objects that result. Game starts
 * a seeded run, Jump and Land wrap the usual jump-and-land sequence, and Rider, Skater and Camera
 * look objects up by name. At 0.02 per frame, 50 frames make one second.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in is static: one test at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Each job played as typed lines through Program.Play, on the scenes that Scenes builds.
public class GameTests {
	/// <summary>
	/// Each is looked up by name on every read, so after a reset they reach the newly built rider.
	/// </summary>
	static GameObject Rider => GameObject.Find ("Rider");
	static SkaterType Skater => Rider.GetComponent<SkaterType> ();
	static Transform Camera => GameObject.Find ("Main Camera").transform;

	// Loads Game from the main menu with a fixed seed and plays frames until the rider is on the ramp.
	static void Game () {
		Program.Begin ();
		UnityEngine.Random.InitState (1);
		Program.Play ("click LoadLevel Game");
		Program.Play ("60");
	}

	static void Jump () {
		// One frame with Jump_1 held, then one without: GetButtonUp is true on that second frame
		// because Input.last still holds Jump_1.
		Program.Play ("Jump_1");
		Program.Play ("1");
	}

	// Plays frames with the buttons held until the rider lands (within 10 seconds), then one more.
	static string Land (string held) {
		for (int i = 0; i < 500 && !Skater.isGrounded; i++) {
			Program.Play (held);
		}
		Assert.True (Skater.isGrounded);
		return Program.Play ("1");
	}

	/// <summary>
	/// Gives the index of the first rider source with isPlaying set, or -1; AudioSource here never
	/// clears isPlaying, so this is the lowest index played since Game.
	/// </summary>
	static int Sound () => Array.FindIndex (Rider.GetComponents<AudioSource> (), s => s.isPlaying);

	/// <summary>
	/// Heading in degrees: 0 faces +z, and forward (1, 0, 0) gives 90.
	/// </summary>
	static float Yaw () => MathF.Atan2 (Rider.transform.forward.x, Rider.transform.forward.z) * 180 / MathF.PI;

	[Fact]
	public void TrackLays256PiecesUnderRampsEndToEnd () {
		Game ();
		var pieces = GameObject.FindObjectsOfType<RampType> ();
		Assert.Equal (Enumerable.Range (0, 256).Select (i => i * 20f), pieces.Select (p => p.transform.position.z));
		Assert.All (pieces, p => Assert.Equal ("Ramps", p.transform.parent.gameObject.name));
		Assert.Single (GameObject.Find ("Ramps").GetComponents<AudioSource> (), s => s.isPlaying);
	}

	[Fact]
	public void EachPieceBringsUpToSevenMinionsNearIt () {
		Game ();
		var counts = new List<int> ();
		var piece = Vector3.zero;
		// Transforms come in scene order, so each minion is counted toward the last ramp piece
		// listed before it and checked against that piece's position.
		foreach (var t in GameObject.FindObjectsOfType<Transform> ()) {
			if (t.GetComponent<RampType> () != null) {
				counts.Add (0);
				piece = t.position;
			} else if (t.GetComponent<MinionType> () != null) {
				counts [^1]++;
				var d = t.position - piece;
				Assert.Matches (@"^Minion_[0-4]\(Clone\)$", t.gameObject.name);
				Assert.True (Math.Abs (d.x) <= 16 && d.y >= 0 && d.y <= 16 && Math.Abs (d.z) <= 16);
			}
		}
		Assert.Equal (256, counts.Count);
		Assert.All (counts, c => Assert.InRange (c, 0, 7));
	}

	[Fact]
	public void VerticalPushesAlongZAndTheScoreShowsMetresPlusTricks () {
		Game ();
		Program.Play ("60");
		var coasted = Rider.transform.position.z;
		Game ();
		Skater.TrickScore = 30;
		// 59 frames plus the next line's one make 60 pushed frames, as in the coasting run; the
		// score is expected to be the truncated z plus 30, so z = 12.7 gives score=42.
		Program.Play ("59 Vertical_1=1");
		var z = Rider.transform.position.z;
		Assert.Contains ($" score={(int)z + 30} ", Program.Play ("Vertical_1=1"));
		Assert.True (Rider.transform.position.z > coasted);
	}

	[Fact]
	public void HorizontalTurnsThreeTimesFasterInTheAirAndEasesBackOnTheGround () {
		Game ();
		Program.Play ("Horizontal_1=1");
		var ground = Yaw ();
		Assert.True (ground > 1);
		Program.Play ("30");
		Assert.True (Yaw () < ground / 2);
		Jump ();
		var before = Yaw ();
		Program.Play ("Horizontal_1=1");
		Assert.Equal (3 * ground, Yaw () - before, 1);
	}

	[Fact]
	public void TheCentreOfMassIsInTheRidersOwnSpace () {
		Game ();
		Assert.Equal ("(0.00, 0.50, 0.00)", Rider.GetComponent<Rigidbody> ().centerOfMass.ToString ());
	}

	[Fact]
	public void HoldingJumpCrouchesAndLettingGoJumps () {
		Game ();
		Program.Play ("20 Jump_1");
		Assert.True (Skater.CrouchSpeed > 10);
		// A falling solid body rests at the other box's y plus half their summed heights, (1 + 1)
		// / 2 = 1 for two unit-tall boxes.
		Assert.Equal (1, Rider.transform.position.y, 2);
		Program.Play ("10");
		Assert.False (Skater.isGrounded);
		Assert.True (Rider.transform.position.y > 3);
	}

	[Fact]
	public void TricksInTheAirBuildPointsThatLandingBanks () {
		Game ();
		Jump ();
		Program.Play ("10 Trick_A_1");
		Program.Play ("10 Trick_B_1");
		Program.Play ("10 Trick_C_1");
		Assert.Contains (" trick=40 ", Program.Play ("10 Trick_D_1"));
		var landed = Land ("1");
		Assert.Equal (40, Skater.TrickScore);
		Assert.Contains ($" score={Skater.DistanceScore + 40} trick=- hi=- image=Landed_", landed);
		Assert.InRange (Sound (), 0, 6);
		Assert.Contains (" image=- ", Program.Play ("50"));
	}

	[Fact]
	public void LandingWithATrickHeldBails () {
		Game ();
		Jump ();
		var landed = Land ("Trick_A_1");
		Assert.Equal (0, Skater.TrickScore);
		Assert.Contains ($" score={Skater.DistanceScore} trick=- hi=- image=Stacked ", landed);
		Assert.InRange (Sound (), 8, 12);
	}

	[Fact]
	public void TricksHeldOnTheGroundScoreNothing () {
		Game ();
		Assert.Contains (" trick=- ", Program.Play ("30 Trick_A_1"));
		Assert.Equal (0, Skater.builtPoints);
	}

	[Fact]
	public void FallingOrRidingIntoTheWallWipesOut () {
		Game ();
		Program.Play ("100");
		// The wall's box is 1 long at z 100, so contact with the rider's unit box starts within (1
		// + 1) / 2 = 1 of it, at z 99.
		Rider.transform.position = new Vector3 (0, 1, 95);
		Program.Play ("40");
		var best = Skater.PlayerHiScore;
		Assert.True (best >= 95);
		Assert.True (Rider.transform.position.z < 10);
		Program.Play ("100");
		// The range 4.9 to 5 allows the start height 5 less one frame of gravity, 9.81 × 0.02 ×
		// 0.02 ≈ 0.004.
		Rider.transform.position += new Vector3 (0, -27, 0);
		Assert.Contains ($" score=0 trick=- hi={best} image=Stacked ", Program.Play ("1"));
		Assert.Equal (0, Rider.transform.position.x);
		Assert.InRange (Rider.transform.position.y, 4.9f, 5);
	}

	[Fact]
	public void TheRiderOrAKnockedMinionKnocksMinionsOffForTenSeconds () {
		Game ();
		var minions = GameObject.FindObjectsOfType<MinionType> ();
		var first = minions [0].GetComponent<Rigidbody> ();
		var second = minions [1].GetComponent<Rigidbody> ();
		// Unit boxes meet when their centres are within 1 on each axis, so the rider meets the
		// first minion 0.75 aside as it moves forward, and the second is 0.75 from the first.
		first.transform.position = Rider.transform.position + new Vector3 (0.75f, 0, 3);
		second.transform.position = first.transform.position + new Vector3 (0.75f, 0, 0);
		for (int i = 0; i < 50 && first.isKinematic; i++) {
			Program.Play ("1");
		}
		Assert.False (first.isKinematic);
		Program.Play ("10");
		Assert.False (second.isKinematic);
		// Counting from the first knock, 10 + 440 = 450 frames (9.0 s) leave the minion in place,
		// and 100 more (11.0 s) remove it.
		Program.Play ("440");
		Assert.Contains (minions [0], GameObject.FindObjectsOfType<MinionType> ());
		Program.Play ("100");
		Assert.DoesNotContain (minions [0], GameObject.FindObjectsOfType<MinionType> ());
	}

	[Fact]
	public void ARampGoesLifeTimeAfterTheFirstKnockedMinionLandsOnIt () {
		Game ();
		var pieces = GameObject.FindObjectsOfType<RampType> ();
		var minions = GameObject.FindObjectsOfType<MinionType> ();
		for (int i = 0; i < 2; i++) {
			minions [i].transform.position = pieces [100].transform.position + new Vector3 (4 * i, 1 + 2 * i, 0);
			minions [i].GetComponent<Rigidbody> ().isKinematic = false;
		}
		// 245 frames are 4.9 s and 10 more make 5.1 s; by then only piece 100 is gone, and the
		// rest keep their order.
		Program.Play ("245");
		Assert.Contains (pieces [100], GameObject.FindObjectsOfType<RampType> ());
		Program.Play ("10");
		Assert.Equal (pieces.Except (new[] { pieces [100] }), GameObject.FindObjectsOfType<RampType> ());
	}

	[Fact]
	public void TheCameraChasesTheRider () {
		Game ();
		Program.Play ("50 Vertical_1=1 Horizontal_1=1");
		Assert.Equal ((Rider.transform.position + new Vector3 (0, 3, -5)).ToString (), Camera.position.ToString ());
	}

	[Fact]
	public void TheSkyFadesFromAToBThenHolds () {
		Game ();
		var sky = Camera.GetComponent<SkyColorChange> ();
		var background = Camera.GetComponent<UnityEngine.Camera> ();
		var b = $" sky=({sky.B_Colour.r:F2}, {sky.B_Colour.g:F2}, {sky.B_Colour.b:F2}) ";
		sky.TranslateTimer = 2;
		Program.Play ("20");
		Assert.InRange (background.backgroundColor.r, sky.B_Colour.r + 0.01f, sky.A_Colour.r - 0.01f);
		Assert.Contains (b, Program.Play ("80"));
		Assert.Contains (b, Program.Play ("50"));
	}

	[Fact]
	public void TheMainMenuLoadsMutesAndQuits () {
		Game ();
		Assert.StartsWith ("MainMenu ", Program.Play ("Menu"));
		Assert.StartsWith ("Game ", Program.Play ("click LoadLevel Game"));
		Assert.StartsWith ("MainMenu ", Program.Play ("click MainMenuBtn"));
		Assert.EndsWith (" volume=0", Program.Play ("click MuteVocals"));
		Assert.EndsWith (" volume=1", Program.Play ("click UnMuteVocals"));
		Program.Play ("click QuitGame");
		Assert.False (Application.isPlaying);
	}

	[Fact]
	public void ResetRestartsTheGame () {
		Game ();
		var rider = Rider;
		// Game ends at t 1.22: Begin zeroes time after its frame, then come one click frame and 60
		// more; the Reset frame makes 1.24, and the rebuilt rider sits at its start (0, 5, 0).
		Assert.StartsWith ("Game t=1.24 volume=1 rider=(0.00, 5.00, 0.00) ", Program.Play ("Reset"));
		Assert.NotSame (rider, Rider);
		Program.Play ("60");
		Assert.Contains (" rider=(0.00, 5.00, 0.00) ", Program.Play ("click ReloadLevel"));
		Program.Play ("click QuitGame");
		Assert.False (Application.isPlaying);
	}
}

/*
 * Physics-driven skater for one player, whose PlayerNumber suffixes every input name and UI object
 * name. Each FixedUpdate reads input, sets trick animation parameters, builds a forward push
 * (CombinedSpeed) that also scales rigidbody mass, rotates, and writes distance plus trick score
 * to the scoreboard. Airborne trick buttons add builtPoints each physics step; OnCollisionEnter
 * banks them on landing unless a trick is still held, which counts as a bail. Stacked respawns and
 * clears the score, keeping a high score; it runs below y -25 and from StackTrigger.
 */
using UnityEngine;
using UnityEngine.UI;

public class SkaterType : MonoBehaviour {

	Rigidbody rb;
	public int PlayerNumber = 1;
	public bool isGrounded = true;
	public float ForwardSpeed = 5;
	public float CrouchSpeed = 10;
	public float TurnSpeed = 90;
	public float SpeedLimit = 100;
	public float JumpForce = 2500;
	public float AccelerationSpeed = 0.1f;
	public float CurrentAcceleration = 40;

	public int PlayerTotalScore;
	public int PlayerHiScore;
	public int DistanceScore;
	public int TrickScore;
	public float ScoreTimer;

	public GameObject PlayerScoreBoard;

	public int builtPoints;
	public bool isTrickin;

	public float CombinedSpeed;
	public GameObject centerOfMass;
	Vector3 NewRot;

	public AudioSource[] AudioClips;
	public Texture[] TextureLanded;
	public Texture StackedImage;
	public float TrickTimer;

	public GameObject Animtro;
	public Animator Anim;

	// Use this for initialization
	void Start () {
		AudioClips = transform.GetComponents<AudioSource>();
		Anim = Animtro.GetComponent<Animator> ();

		PlayerScoreBoard = GameObject.Find ("Player_"+PlayerNumber.ToString()+"_Score");
		rb = GetComponent<Rigidbody> ();
		// Rigidbody.centerOfMass is local, so the marker's world position is converted first.
		rb.centerOfMass = transform.InverseTransformPoint (centerOfMass.transform.position);
		rb.velocity = Vector3.zero;
	}
	
	void FixedUpdate () {

		// Both are rebuilt from zero every physics step.
		CombinedSpeed = 0;
		NewRot = Vector3.zero;

		if (transform.position.y <= -25) {
			print ("Lowbro");
			Stacked ();
		}
	
		// Hides the landing or bail image one second after it was shown.
		if (Time.time > TrickTimer) {
			GameObject.Find("Player_"+PlayerNumber.ToString()+"_Image").GetComponent<RawImage> ().enabled =false;
		}

		// Only one trick per step, in priority A, B, C, D; each held step adds a point, so at a
		// 0.02 s fixed step a one-second hold gives 50 points.
		if (Input.GetButton ("Trick_A_" + PlayerNumber.ToString()) && isGrounded == false) {
			TrickA ();
			isTrickin = true;
		}
		else if (Input.GetButton ("Trick_B_" + PlayerNumber.ToString()) && isGrounded == false) {
			TrickB ();
			isTrickin = true;
		}
		else if (Input.GetButton ("Trick_C_" + PlayerNumber.ToString()) && isGrounded == false) {
			TrickC ();
			isTrickin = true;
			}
		else if (Input.GetButton ("Trick_D_" + PlayerNumber.ToString()) && isGrounded == false) {
			TrickD ();
			isTrickin = true;
			}
		else {
			IdleBoard ();
			isTrickin = false;
			}

		if (builtPoints > 0) {
			GameObject.Find ("Player_" + PlayerNumber.ToString () + "_TrickScore").GetComponent<Text> ().text = builtPoints.ToString ();
				} else {
			GameObject.Find ("Player_" + PlayerNumber.ToString () + "_TrickScore").GetComponent<Text> ().text = string.Empty;
				}

		// Set to 20 each step, so with SpeedLimit 100 the branch below always adds 20.
		CurrentAcceleration = 20;


		// Held forward input grows ForwardSpeed by 2 per second; releasing decays it back toward
		// 5.
		if (Input.GetAxis ("Vertical_"+PlayerNumber) > 0) {
			CombinedSpeed = CombinedSpeed + Input.GetAxis ("Vertical_"+PlayerNumber) * ForwardSpeed;
			ForwardSpeed += 2 * Time.deltaTime;
		} else {
			if (ForwardSpeed > 5) {
				ForwardSpeed -= 2 * Time.deltaTime;
			}
		}
		// In the air, vertical input pitches the board.
		if (Input.GetAxis ("Vertical_"+PlayerNumber) != 0 && isGrounded == false) {
			NewRot.x = TurnSpeed * Input.GetAxis ("Vertical_"+PlayerNumber) * Time.deltaTime;
		}

		// Grounded jump-hold crouches: CrouchSpeed absorbs ForwardSpeed once when smaller, then
		// replaces CombinedSpeed; e.g. ForwardSpeed 12 and CrouchSpeed 10 give 22, rising 2 per
		// second.
		if (Input.GetButton ("Jump_"+PlayerNumber) && isGrounded == true) {
			NewRot.y = ((TurnSpeed / 4) * Input.GetAxis ("Horizontal_"+PlayerNumber)) * Time.deltaTime;
			if (ForwardSpeed > CrouchSpeed) {
				CrouchSpeed += ForwardSpeed;
			}
			Anim.SetBool ("Crouch", true);
			CombinedSpeed = CrouchSpeed = CrouchSpeed + (2 * Time.deltaTime);

		} else{
			Anim.SetBool ("Crouch", false);
			if (CrouchSpeed > 10) {
				CrouchSpeed -= 2 * Time.deltaTime;
			}

			if (Input.GetAxis ("Horizontal_"+PlayerNumber) != 0 && isGrounded == true) {
				NewRot.y = (TurnSpeed * Input.GetAxis ("Horizontal_"+PlayerNumber)) * Time.deltaTime;
			} else if (Input.GetAxis ("Horizontal_"+PlayerNumber) != 0 && isGrounded == false) {
				// Airborne turning is three times the ground rate.
				NewRot.y = ((TurnSpeed * 3) * Input.GetAxis ("Horizontal_"+PlayerNumber)) * Time.deltaTime;
			}
		}

		// Jump fires on release, after the crouch has built.
		if (Input.GetButtonUp ("Jump_"+PlayerNumber) && isGrounded == true) {
			rb.AddForce (transform.up* JumpForce);
			isGrounded = false;
		}

		if (CurrentAcceleration  < SpeedLimit) {
			CombinedSpeed += CurrentAcceleration;
		} else {
			CurrentAcceleration = SpeedLimit;
			CombinedSpeed = SpeedLimit;
		}
		 
		// Mass grows with push: CombinedSpeed 32 gives 1 + 2.88 = 3.88.
		rb.mass = 1 + (CombinedSpeed * 0.09f);

		if (isGrounded == true) {
			rb.AddForce ((transform.forward + (transform.up / 4))* CombinedSpeed);
			KeepUpright ();

		} else {
			// Airborne force is a fixed forward nudge plus only the up part scaled by speed.
			rb.AddForce (new Vector3 (0, 0, 1) + (transform.forward * 2) + ((transform.up / 3)* CombinedSpeed));
		}
		transform.Rotate (NewRot);

		// Distance score is the integer z position, counted in the air too.
		DistanceScore = (int)transform.position.z;
		PlayerTotalScore = DistanceScore + TrickScore;
		PlayerScoreBoard.GetComponent<Text> ().text = PlayerTotalScore.ToString ();

	}

	void KeepUpright() {

		// Slerps toward facing world +z with no tilt, pulling grounded steering back each step.
		transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.LookRotation (new Vector3 (0, 0, 1)),
			Time.deltaTime * 4f); 

	}


	void OnCollisionEnter(Collision col){

		//Landed UI DISPLAYING


		if (isTrickin == true) {
			// Any collision counts as landing; a trick still held at contact is a bail, so its
			// points are dropped.
			builtPoints = 0;
			// Sources 8 to 12 are the bail sounds.
			int rand = Random.Range (8, 13);
			AudioClips [rand].Play ();
			GameObject.Find ("Player_" + PlayerNumber.ToString () + "_Image").GetComponent<RawImage> ().texture = StackedImage;
			GameObject.Find ("Player_" + PlayerNumber.ToString () + "_Image").GetComponent<RawImage> ().enabled = true;
			TrickTimer = Time.time + 1;
		} else if (builtPoints > 0) {		
			// Sources 0 to 6; the same index picks the matching TextureLanded image.
			int rand = Random.Range (0, 7);
			AudioClips [rand].Play ();
			GameObject.Find ("Player_" + PlayerNumber.ToString () + "_Image").GetComponent<RawImage> ().enabled = true;
			GameObject.Find ("Player_" + PlayerNumber.ToString () + "_Image").GetComponent<RawImage> ().texture = TextureLanded [rand];
			TrickTimer = Time.time + 1;
		}

		// After a bail builtPoints is already 0, so TrickScore stays unchanged.
		TrickScore += builtPoints;
		builtPoints = 0;
		isGrounded = true;
		IdleBoard ();
	}

	public void Stacked() {

		// Respawns above the origin with linear velocity cleared.
		transform.position = new Vector3 (0, 5, 0);
		rb.velocity = Vector3.zero;
		int rand = Random.Range (8, 13);
		AudioClips [rand].Play ();
		GameObject.Find ("Player_" + PlayerNumber.ToString () + "_Image").GetComponent<RawImage> ().texture = StackedImage;
		GameObject.Find ("Player_" + PlayerNumber.ToString () + "_Image").GetComponent<RawImage> ().enabled = true;
		TrickTimer = Time.time + 1;

		// High score is recorded before the running scores are cleared.
		if (PlayerTotalScore > PlayerHiScore) {

		GameObject.Find ("Player_" + PlayerNumber.ToString () + "_HiScore").GetComponent<Text> ().text = PlayerTotalScore.ToString ();
		PlayerHiScore = PlayerTotalScore;
		}
		builtPoints = 0;
		TrickScore = 0;
		PlayerTotalScore = 0;
	}


	//trick Animations
	void TrickA(){
		// Each trick drives the two animator parameters to one corner (±1, ±1); IdleBoard returns
		// them to 0.
		Anim.SetFloat ("Blend_X",1);
		Anim.SetFloat ("Blend_Y",1);
		builtPoints++;
	}

	void TrickB () {
		Anim.SetFloat ("Blend_X",-1);
		Anim.SetFloat ("Blend_Y",1);
		builtPoints++;
	}

	void TrickC() {
		Anim.SetFloat ("Blend_X",1);
		Anim.SetFloat ("Blend_Y",-1);
		builtPoints++;
	}

	void TrickD() {
		Anim.SetFloat ("Blend_X",-1);
		Anim.SetFloat ("Blend_Y",-1);
		builtPoints++;
	}

	void IdleBoard(){
		Anim.SetFloat ("Blend_X",0);
		Anim.SetFloat ("Blend_Y",0);
	}

}

using UnityEngine;

public class MinionType : MonoBehaviour {

	Rigidbody rb;
	bool EnableNow;
	float DeathTimer;
	float CollidTimer;

	// Use this for initialization
	void Start () {

		rb = transform.GetComponent<Rigidbody> ();
	
	}
	
	// Update is called once per frame
	void Update () {

		// Until the minion is hit, this rearms DeathTimer every frame, so the ten-second
		// countdown starts at the hit.
		if (Time.time > CollidTimer && EnableNow == false) {
			transform.GetComponent<CapsuleCollider> ().enabled = true;
			DeathTimer = 10 + Time.time;
		} 
		// Destruction also needs a hit first, so untouched minions never expire.
		if (Time.time > DeathTimer && EnableNow == true) {
			Destroy (gameObject);
		}
		 

	}

	void OnTriggerEnter(Collider col){
		if (col.gameObject.tag == "Player" || col.gameObject.tag == "Minion") {
			EnableNow = true;
			rb.isKinematic = false ;
			// Force is in world axes, so knocked minions always fly up and along +Z regardless of
			// which way they were hit.
			rb.AddForce (new Vector3 (0, 25, 75));
		}
	}
}

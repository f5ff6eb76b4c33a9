using UnityEngine;

public class RampType : MonoBehaviour {

	public bool isEnabled;
	public float LifeTime = 5f;
	
	public float PieceLength = 20;
	bool EnableDeath;

	public GameObject[] Minions;

	// Use this for initialization
	void Awake () {

		int randB = Random.Range (0, 8);
		// Zero to seven minions per ramp; randC 0-3 normally, 4 on a 1-in-10 roll, so Minions
		// needs five entries.
		for (int i = 0; i < randB; i++) {
			int randC = Random.Range (0, 4);
			if (Random.Range (0, 10) == 4) {
				randC = 4;
			}
			// Minions are scattered within 16 units sideways and up to 16 above the ramp,
			// unparented.
			Instantiate (Minions [randC], transform.position + new Vector3 (Random.Range (-16, 16), Random.Range (0, 16), Random.Range (-16, 16)), Random.rotation);
		}
	}
	
	// Update is called once per frame
	void Update () {

		if (isEnabled == true && Time.time > LifeTime && EnableDeath == true)  {
			Destroy (gameObject);
	}

	}

	void OnCollisionEnter(Collision col){
		if (col.gameObject.tag != "Player" && EnableDeath == false) {
			EnableDeath = true;
			// LifeTime turns from a duration into an absolute time, set by the first non-player
			// hit only.
			LifeTime = LifeTime + Time.time;
		}
	}

}

/*
 * Builds the whole course once: the first Update places 256 randomly chosen ramp prefabs end to
 * end along local z, each advanced by that piece's RampType.PieceLength, and parents them here.
 * Start plays one of two audio sources, the second with 1-in-5 odds.
 */
using UnityEngine;

public class RampSpawner : MonoBehaviour {

	public float RampSpawnTimer = 5f;
	public float CurrentDistance;
	public float CurrentHeight;
	public float DistanceIncrement = 224;
	public float HeightIncrement;
	public float BonusIncrease = 32;

	bool complete;

	public GameObject[] EasyRamps;
	public GameObject Ramps;
	public AudioSource[] AudioClips;

	// Use this for initialization
	void Start () {
	
	AudioClips = transform.GetComponents<AudioSource>();

		int rand = Random.Range (0, 5);
		if (rand == 2) {
			AudioClips [1].Play();
		} else {
			AudioClips [0].Play();
		}

		Ramps = transform.gameObject;

	if (Ramps == null) {
			Ramps = GameObject.Find ("Ramps");
			if (Ramps == null) {
				Ramps = new GameObject ("Ramps");
			}
		}

	}

	// Update is called once per frame
	void Update () {

		if (complete == false) {
		for (int i = 0; i < 256; i++) {
				// The integer Random.Range excludes its max, so the normal pick skips index 0;
				// index 0 is used only at 1-in-29 odds.
				int rand = Random.Range (1, EasyRamps.Length);
				if (Random.Range (1, 30) == 5) {
					rand = 0;
				}
				DistanceIncrement = EasyRamps [rand].GetComponent<RampType> ().PieceLength;

				GameObject NewRamp = Instantiate (EasyRamps [rand], transform.position + new Vector3 (0, 0, CurrentDistance), transform.rotation);
				NewRamp.transform.SetParent (Ramps.transform);
			
				// Spacing follows the piece just placed, so pieces of mixed lengths still abut.
				CurrentDistance += DistanceIncrement;
			}
			complete = true;
			}


	}
}

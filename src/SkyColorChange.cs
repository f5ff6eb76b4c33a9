using UnityEngine;

public class SkyColorChange : MonoBehaviour {

	public Color A_Colour;
	public Color B_Colour;
	public Color C_Colour;
	public float SkyTimer;
	public float TranslateTimer = 30f;
	public bool SkyChanged = true;
	public int Stage;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		// Fades from A to B over TranslateTimer seconds of play time, then holds at B because Lerp
		// clamps.
		transform.GetComponent<Camera>().backgroundColor = Color.Lerp(A_Colour,B_Colour,Time.time/TranslateTimer);
	}
}

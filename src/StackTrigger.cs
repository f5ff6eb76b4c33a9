using UnityEngine;

public class StackTrigger : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider col){
		if (col.gameObject.tag == "Player") {
         // Any Player-tagged object must carry a SkaterType.
         col.gameObject.transform.GetComponent<SkaterType>().Stacked();
			}
	}
}

/*
 * Reloads the current scene on the Reset button or a ReloadLevel call, restarting its state;
 * QuitGame exits.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ResetGame : MonoBehaviour {

	// Update is called once per frame
	void Update () {
	if (Input.GetButtonDown ("Reset")) {
			ReloadLevel ();
		}
	}

	public void ReloadLevel(){
		SceneManager.LoadScene (Application.loadedLevelName);
	}

	 public void QuitGame(){
		Application.Quit ();
	}
}
